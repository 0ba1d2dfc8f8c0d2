/*
 * Lifts the camera when mIsChange is set, using the highest contact height that other code stores
 * in mMaxY.
 */
using UnityEngine;

public class camera1 : MonoBehaviour
{
	public static float mMaxY = 0f;

	public static float mCameraY;

	public static bool mIsChange;

	private Transform mTransform;

	private Vector3 mStartPosition;

	private void Start()
	{
		mIsChange = false;
		mMaxY = 0f;
		mTransform = GetComponent<Transform>();
		mCameraY = mTransform.position.y;
		mStartPosition = mTransform.position;
	}

	private void FixedUpdate()
	{
		if (mIsChange)
		{
			mIsChange = false;
			mCameraY = mTransform.position.y;
			if (mMaxY > 2f)
			{
				// An mMaxY of 5 puts the camera 3 above its start, and a value of 2 or less leaves
				// it in place.
				mTransform.position = mStartPosition + new Vector3(0f, mMaxY - 2f, 0f);
			}
		}
	}
}
