using UnityEngine;

/// <summary>
/// Two tracks leapfrog: once the camera passes a track and its reference point, that track moves to
/// the other track's reference z.
/// </summary>
public class SurfaceMovement : MonoBehaviour {

    public Transform mainCamera;
    public Transform firstTrack;
    public Transform secondTrack;
	public Transform[] Tracks;
	public Vector3[] TracksPos;
	Transform mGameStartFirstTrack;
	Transform mGameStartSecondTrack;
	public Transform Track1Reference;
	Transform mGameStartFirstTrackReference;
	public Transform Track2Referece;
	Transform mGameStartSecondTrackReference;
	public TrackLevelHandler handleTracks;

    public static SurfaceMovement instance;
	// Use this for initialization
	void Start () {
        instance = this;
	}

	void Awake()
	{
		// TracksPos must be at least as long as Tracks. The positions are stored in Awake so init
		// can restore them.
		for(int i = 0; i< Tracks.Length; i++)
		{
			TracksPos[i] = Tracks[i].position;
		}
		mGameStartFirstTrack=firstTrack;
		mGameStartSecondTrack=secondTrack;
		mGameStartFirstTrackReference =Track1Reference ;
		mGameStartSecondTrackReference=Track2Referece ;
		
	}

	void FixedUpdate () {

		if (firstTrack.position.z< mainCamera.position.z)//After the Motorcycle Covered Track 1 Then
		{
			// Both the track start and its reference point must be behind the camera before it
			// moves, so it is not moved while still in view.
			if(Track1Reference.position.z<mainCamera.position.z)
			{
				handleTracks.updateLooping(0);
				// The track is placed at the end point of the other track, which keeps the road
				// continuous.
				float offset =Track2Referece.position.z;// end of the second track
				firstTrack.position = new Vector3(firstTrack.position.x,
				                                  firstTrack.position.y,
				                                  offset);//Set current track position to path covered by previous tracks(Looping)

			}
		}

		if (secondTrack.position.z< mainCamera.position.z) // After the  motorcycle covered track 2 then
		{
			if(Track2Referece.position.z<mainCamera.position.z)
			{

				handleTracks.updateLooping(1);
				float offset =Track1Reference.position.z; // end of the first track
				secondTrack.position = new Vector3(secondTrack.position.x,
				                                   secondTrack.position.y,
				                                   offset);//Set current track position to path covered by previous tracks(Looping)
			}
		}

	}

	/// <summary>
	/// Puts every track back at its Awake position and restores the first and second track
	/// assignments.
	/// </summary>
	public void init()
	{
		for(int i = 0; i< Tracks.Length; i++)
		{
			Tracks[i].position = TracksPos[i];
		}
		firstTrack=mGameStartFirstTrack;
		secondTrack=mGameStartSecondTrack;
		Track1Reference=mGameStartFirstTrackReference;
		Track2Referece=mGameStartSecondTrackReference;
	}
}
