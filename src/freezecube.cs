/*
 * Drives a special sliding piece that moves and is tapped like a burger piece. When it lands on
 * anything except ground, it removes itself, locks every piece tagged fall in place and plays a
 * splash animation.
 */
using UnityEngine;
using UnityEngine.UI;

public class freezecube : MonoBehaviour
{
	private Transform mTransform;

	private bool mIsActive = true;

	private void Start()
	{
		mTransform = GetComponent<Transform>();
	}

	private void FixedUpdate()
	{
		if (!GameManager.mGameIsOver && mIsActive)
		{
			if (GameManager.mIsLeftCube)
			{
				mTransform.position += new Vector3(3f * Time.deltaTime, 0f, 0f);
			}
			else
			{
				mTransform.position -= new Vector3(0f, 0f, 3f * Time.deltaTime);
			}
			if (mTransform.position.x > 7f || mTransform.position.z < -7f)
			{
				// Unlike a burger piece, this piece running off the edge is not counted as a miss.
				GameManager.mNextCube = true;
				Destroy(gameObject);
			}
		}
	}

	private void OnMouseDown()
	{
		if (!GameManager.mGameIsOver && !pause.mOnPause)
		{
			mIsActive = false;
			GetComponent<Rigidbody>().useGravity = true;
			GameManager.mNextCube = true;
		}
	}

	private void OnCollisionEnter(Collision collision)
	{
		float y = collision.collider.transform.position.y;
		if (y > camera1.mMaxY)
		{
			camera1.mMaxY = y;
		}
		if (collision.collider.tag.Equals("ground"))
		{
			GameObject.Find("gameovertext").GetComponent<Text>().enabled = true;
			GameManager.mGameIsOver = true;
		}
		else
		{
			Destroy(gameObject);
			// Retagging the hit object first means the search below includes it in the freeze.
			collision.collider.tag = "fall";
			GameObject.Find("FULLSCREENTOUCH").GetComponent<Animator>().SetBool("mSplash", true);
			GameObject[] array = GameObject.FindGameObjectsWithTag("fall");
			for (int i = 0; i < array.Length; i++)
			{
				array[i].tag = "freeze";
				array[i].GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
				// Kinematic with all constraints frozen, these pieces no longer move under
				// physics.
				array[i].GetComponent<Rigidbody>().isKinematic = true;
			}
		}
	}
}
