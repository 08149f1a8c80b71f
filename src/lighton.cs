/*
 * While j is set, _ff climbs 0.1 per frame and resets at 3, so the material's _Intensity ramps
 * from 0 toward 3 over and over.
 */
using UnityEngine;

public class lighton : MonoBehaviour {
	private float _ff;
	public bool j;

    void Start()
    {

    }

    void Update () {
        if (j)
        {
            if (_ff >= 3)
            {
                _ff = 0;
            }
            _ff += 0.1f;

            float xx = Mathf.PingPong(_ff, 3);
            GetComponent<Renderer>().material.SetFloat("_Intensity", xx);
        }

    }
}
