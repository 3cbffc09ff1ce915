/*
 * Pans the camera upward by 0.02 units per frame while the target sits more than 0.5 units higher
 * than its offset at Start. It never moves down, and holding the 1 key deletes all PlayerPrefs.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
{

	public GameObject target;
	float initialDeltaY;

    void Start()
    {
		initialDeltaY = target.transform.position.y - transform.position.y;
    }

    void Update()
    {
        float deltaY = target.transform.position.y - transform.position.y;
        if (deltaY > initialDeltaY + 0.5f)
            transform.position = transform.position + new Vector3(0, 0.02f, 0);

        if(Input.GetKey(KeyCode.Alpha1))
        {
            PlayerPrefs.DeleteAll();
        }
    }
}
