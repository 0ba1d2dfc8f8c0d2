/*
 * Drives one burger piece, which slides along x or z until tapped and then falls under gravity.
 * Its collisions set shared flags that other code uses for scoring, camera height and game over.
 */
using UnityEngine;

public class Cube : MonoBehaviour
{
	private AudioSource mAudioSource;

	private Transform mTransform;

	private bool mIsActive = true;

	private void Start()
	{
		mTransform = GetComponent<Transform>();
		mAudioSource = GetComponent<AudioSource>();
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
			// A piece that passes 7 on x or -7 on z without a tap counts as a miss, but it still
			// requests the next piece.
			if (mTransform.position.x > 7f || mTransform.position.z < -7f)
			{
				GameManager.mMissCube = true;
				GameManager.mNextCube = true;
				Destroy(gameObject);
			}
		}
		// This check runs even after a tap, so any piece that falls below -3 ends the game.
		if (!GameManager.mGameIsOver && mTransform.position.y < -3f)
		{
			GameManager.mGameIsOver = true;
			Destroy(gameObject);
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
			camera1.mIsChange = true;
		}
		if (toggleSound.mSound && gameObject.tag.Equals("burger"))
		{
			mAudioSource.Play();
		}
		// A burger that lands on a fall or freeze piece scores at its own position, then retags
		// itself fall so it scores only once.
		if (gameObject.tag.Equals("burger") && (collision.collider.tag.Equals("fall") || collision.collider.tag.Equals("freeze")))
		{
			GameManager.mChangeScore = true;
			GameManager.mShotX = mTransform.position.x;
			GameManager.mShotZ = mTransform.position.z;
			gameObject.tag = "fall";
		}
		if (collision.collider.tag.Equals("ground"))
		{
			GameManager.mGameIsOver = true;
		}
	}
}
