/*
 * Extends the base camera controller with pitch that follows distance and with a timed glide to a
 * new look-at point. Zoom clamps the distance and picks a pitch between the min and max rotations
 * from where that distance lies in its range. AutoAlign sets a target that Update approaches over
 * alignTime, and Move and Zoom are blocked until the glide ends and the follow-target panel
 * reopens.
 */
using UnityEngine;
using Config;

namespace Logic
{
	public class AutoCameraController : CameraController
	{
		private AutoCameraControllerInfo m_info;
		private static AutoCameraController m_instance;

		private float m_autoMoveTime = 0.0f;

		private Quaternion m_maxAngleRotation = new Quaternion();
		private Quaternion m_minAngleRotation = new Quaternion();
		private Quaternion m_defAngleRotation = new Quaternion();

		private Vector3 m_moveTargetPos = new Vector3();
		private bool m_autoMove = false;

		public static AutoCameraController Instance
		{
			get { return m_instance;  }
		}

		public bool AutoMove
		{
			get { return m_autoMove;  }
		}

		void Awake()
		{
			// Only the first instance to wake becomes Instance, and later ones are not reachable
			// through it.
			if(m_instance == null)
				m_instance = this;
		}
		
		void Update()
		{
			if(m_autoMove)
			{
				m_autoMoveTime += Time.deltaTime;
				if(m_autoMoveTime < m_info.alignTime)
				{
					// The fraction rises over time while each Lerp starts from the current
					// position, so the camera closes in fast. With alignTime 1 and 0.5 s elapsed,
					// it covers half the remaining gap that frame.
					float moveTimePersent = m_autoMoveTime / (float)m_info.alignTime;
					m_transform.position = Vector3.Lerp(m_transform.position, m_moveTargetPos, moveTimePersent);
				}
				else
				{
					m_transform.position = m_moveTargetPos;
					FollowTargetUIRoot.OpenOrClosePanel(true);
					m_autoMove = false;
					m_autoMoveTime = 0;
				}
			}
		}

		public override void Create(CameraControllerInfo info, Transform cameraTransform)
		{
			base.Create(info, cameraTransform);

			m_maxAngleRotation.eulerAngles = new Vector3((float)info.maxPitchAngle, (float)info.yawAngle, 0);
			m_minAngleRotation.eulerAngles = new Vector3((float)info.minPitchAngle, (float)info.yawAngle, 0);
			m_defAngleRotation.eulerAngles = new Vector3((float)info.defPitchAngle, (float)info.yawAngle, 0);

			// The cast throws if info is not an AutoCameraControllerInfo, after the base setup and
			// rotations have already run.
			m_info = (AutoCameraControllerInfo)info;
		}

		public override void Move(Vector3 offset)
		{
			if(m_autoMove)
			{
				return;
			}
			base.Move(offset);
		}

		public override void Zoom(float zoomValue)
		{
			if(m_autoMove)
			{
				return;
			}
			if(m_info.zoomSpeed == 0)
				return;
			float distance = m_distance + zoomValue * (float)m_info.zoomSpeed * Time.deltaTime;

			if(distance == m_distance)
				return;

			float maxDistance = (float)m_info.maxDistance;
			float minDistance = (float)m_info.minDistance;

			if(distance > maxDistance)
				distance = maxDistance;
			if(distance < minDistance)
				distance = minDistance;

			// For example, min 10, max 30 and distance 15 give 0.25, a quarter of the way from the
			// min-pitch to the max-pitch rotation.
			float distancePersent = (distance - minDistance) / (maxDistance - minDistance);

			Quaternion angleRotation = Quaternion.Lerp(m_minAngleRotation, m_maxAngleRotation, distancePersent);
			m_transform.rotation = angleRotation;

			Vector3 direction = new Vector3(0, 0, -1);
			direction = angleRotation * direction;
			direction.Normalize();

			m_transform.position = m_lookAtPoint + m_lookAtOffset + direction * distance;

			// The scale is defDistance over distance, so at twice the default distance the
			// follow-target UI is drawn at half size.
			FollowTargetUIRoot.SetScale(Vector3.one * ((float)m_info.defDistance / distance));

			m_distance = distance;
			m_direction = direction;
		}

		public void AutoAlign(Vector3 targetPos)
		{
			m_lookAtPoint = targetPos;
			m_moveTargetPos = targetPos + m_lookAtOffset + m_direction * m_distance;

			m_autoMove = true;
			m_autoMoveTime = 0;
		}
	}
}
