/*
 * Loads localized UI strings once, on first use of Instance, from a resources XML whose root holds
 * one child element per language. The child named after the system language is used, or English
 * when there is none; getString then reads keys from the resulting table.
 */
using System.Collections;
using System.Xml;
using UnityEngine;
public class Translate
{
	static string defaultLanguage = "English";
 
	//Singleton pattern
	static Translate instance = null;
	static readonly object padlock = new object();
	Translate()
	{
		string SystemLanguage = Application.systemLanguage.ToString();

		TextAsset lang = (TextAsset)Resources.Load("lang", typeof(TextAsset));
		XmlDocument xml = new XmlDocument();
		xml.LoadXml(lang.text);
 
		if(xml.DocumentElement[SystemLanguage] == null){
			SystemLanguage = defaultLanguage;
		}
		setLanguage(xml,SystemLanguage);
	}
 
	public static Translate Instance
	{
		get
		{
			lock (padlock)
			{
				if (instance == null)
				{
					instance = new Translate();
				}
				return instance;
			}
		}
	}
 
	Hashtable Strings;
	public void setLanguage(XmlDocument xml, string language){
		Strings = new Hashtable();
		XmlElement root = xml.DocumentElement[language];
		if(root != null){
			// Each child's name attribute becomes a key and its text the value; a repeated name
			// makes Hashtable.Add throw.
			foreach (XmlElement element in root){
				Strings.Add(element.GetAttribute("name"), element.InnerText);

			}
		}else{
			Debug.LogError("The specified language does not exist: " + language);
		}
	}
 
	/// <summary>
	/// A missing key logs an error and returns an empty string instead of throwing.
	/// </summary>
	public string getString(string name) {
		if(!Strings.ContainsKey(name)){
			Debug.LogError("The specified string does not exist: " + name);
			return string.Empty;
		}
		return (string)Strings[name];
	}
}
