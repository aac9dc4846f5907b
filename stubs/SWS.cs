// Stand-in for the SWS waypoint-movement package: a PathManager holds the waypoints, and splineMove
// moves its object from the first waypoint to the last at speed units per scaled second.
using UnityEngine;

namespace SWS
{
	public class PathManager : MonoBehaviour
	{
		public Transform[] waypoints;
	}

	public class splineMove : MonoBehaviour
	{
		public PathManager pathContainer;
		public float speed;
		int next = 1;
		bool paused;
		float resumeAt;

		void Start ()
		{
			transform.position = pathContainer.waypoints [0].position;
		}

		void Update ()
		{
			if (paused && (resumeAt == 0 || Time.time < resumeAt))
				return;
			paused = false;
			float step = speed * Time.deltaTime;
			while (step > 0 && next < pathContainer.waypoints.Length)
			{
				Vector3 way = pathContainer.waypoints [next].position - transform.position;
				if (way.magnitude <= step)
				{
					step -= way.magnitude;
					transform.position = pathContainer.waypoints [next++].position;
				}
				else
				{
					transform.position = transform.position + way * (step / way.magnitude);
					step = 0;
				}
			}
		}

		/// <summary>Stops for the given seconds; 0 stops until Resume.</summary>
		public void Pause (float seconds = 0f)
		{
			paused = true;
			resumeAt = seconds > 0 ? Time.time + seconds : 0;
		}

		public void Resume ()
		{
			paused = false;
		}

		public void ChangeSpeed (float value)
		{
			speed = value;
		}
	}
}
