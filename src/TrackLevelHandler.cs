/*
 * Runs two looping track sequences, each an array of TrackInfo with its own current index.
 * updateLooping counts loops on the given side; when the count reaches that track's totalLoops the
 * count resets and ChangeEnviroment moves to the next track. It wraps to index 0 after the last
 * and gives the new track and reference point transforms to SurfaceMovement. init also clears
 * every loop counter.
 */
using UnityEngine;

public class TrackLevelHandler : MonoBehaviour {

	public TrackInfo[] firstTrack;
	public TrackInfo[] secondTrack;
	public int firstTrackIndex;
	public int secondTrackIndex;
	public Transform mainCamera;

	public SurfaceMovement surfaceMovement;
	// Use this for initialization
	void Start () {
		firstTrackIndex = 0;
		secondTrackIndex = 0;
		firstTrack[firstTrackIndex].state = TrackInfo.trackState.ACTIVE;
		secondTrack[secondTrackIndex].state = TrackInfo.trackState.ACTIVE;
	
	}
	
	public void init () {
		firstTrackIndex = 0;
		secondTrackIndex = 0;
		firstTrack[firstTrackIndex].state = TrackInfo.trackState.ACTIVE;
		secondTrack[secondTrackIndex].state = TrackInfo.trackState.ACTIVE;
		for(int i=0; i<firstTrack.Length; i++)
		{
			firstTrack[i].currentLoop = 0;
		}
		for(int i=0; i<secondTrack.Length; i++)
		{
			secondTrack[i].currentLoop = 0;
		}

	}

	public void updateLooping(int trackNumber)
	{
		if (trackNumber==0)
		{
			firstTrack[firstTrackIndex].currentLoop ++;
			// Equality test: with totalLoops 3 the third call switches tracks.
			if (firstTrack[firstTrackIndex].currentLoop == firstTrack[firstTrackIndex].totalLoops)
			{
				firstTrack[firstTrackIndex].currentLoop = 0;
				ChangeEnviroment(firstTrack[firstTrackIndex],secondTrack[secondTrackIndex],trackNumber);
			}
		}
		else
		{
			secondTrack[secondTrackIndex].currentLoop ++;
			if (secondTrack[secondTrackIndex].currentLoop == secondTrack[secondTrackIndex].totalLoops)
			{
				secondTrack[secondTrackIndex].currentLoop = 0;
				ChangeEnviroment(secondTrack[secondTrackIndex],firstTrack[firstTrackIndex],trackNumber);
			}

		}
	}

	/// <summary>
	/// trackNumber 0 advances and reassigns the first track; any other value advances the second.
	/// The second track's SurfaceMovement fields are reassigned in both cases.
	/// </summary>
	public void ChangeEnviroment(TrackInfo TrackTransform, TrackInfo relativeTrack, int trackNumber)
	{
		if(trackNumber == 0)
		{
			firstTrackIndex++;
			if(firstTrackIndex >= firstTrack.Length)
				firstTrackIndex = 0;
			surfaceMovement.firstTrack = firstTrack[firstTrackIndex].track.transform;
			surfaceMovement.Track1Reference = firstTrack[firstTrackIndex].trackRefPoint.transform;
		}
		else
			secondTrackIndex++;

		// E.g. with three second tracks, index 2 advances to 3 and wraps to 0.
		if(secondTrackIndex >= secondTrack.Length)
			secondTrackIndex = 0;
		surfaceMovement.secondTrack = secondTrack[secondTrackIndex].track.transform;
		surfaceMovement.Track2Referece = secondTrack[secondTrackIndex].trackRefPoint.transform;

	}
}
