// Replacement for Thinksquirrel's CameraShake component (namespace Thinksquirrel.CShake), written
// from the game's calls: a shake moves its object (the camera) back and forth for a while and then
// puts it back where it was.
using System.Collections.Generic;
using UnityEngine;

namespace Thinksquirrel.CShake
{
	public class CameraShake : MonoBehaviour
	{
		public enum ShakeType
		{
			LocalPosition,
		}

		public ShakeType shakeType = ShakeType.LocalPosition;

		private class Running
		{
			public int numberOfShakes;

			public Vector3 shakeAmount;

			public Vector3 rotationAmount;

			public float distance;

			public float speed;

			public float decay;

			public bool multiplyByTimeScale;

			public float elapsed;
		}

		private readonly List<Running> running = new List<Running>();

		private Vector3 appliedOffset;

		private Quaternion appliedRotation = Quaternion.identity;

		private Vector3 positionWithOffset;

		private Quaternion rotationWithOffset;

		// Starts a shake of numberOfShakes shakes, one every 1/speed seconds (game time when
		// multiplyByTimeScale, real time otherwise). Shake k moves the object by shakeAmount x distance
		// and turns it by rotationAmount degrees, with the sign alternating from shake to shake, both
		// scaled by (1 - decay)^k. uiShakeModifier (a shake of interface cameras) is not used here.
		public void Shake(ShakeType shakeType, int numberOfShakes, Vector3 shakeAmount, Vector3 rotationAmount, float distance, float speed, float decay, float uiShakeModifier, bool multiplyByTimeScale)
		{
			if (numberOfShakes <= 0 || speed <= 0f)
			{
				return;
			}
			running.Add(new Running
			{
				numberOfShakes = numberOfShakes,
				shakeAmount = shakeAmount,
				rotationAmount = rotationAmount,
				distance = distance,
				speed = speed,
				decay = Mathf.Clamp01(decay),
				multiplyByTimeScale = multiplyByTimeScale,
			});
		}

		// Ends every shake of every camera and puts the cameras back.
		public static void CancelAllShakes()
		{
			foreach (CameraShake shake in FindObjectsOfType<CameraShake>())
			{
				shake.running.Clear();
				shake.RemoveOffset();
			}
		}

		private void Update()
		{
			RemoveOffset();
		}

		// The offset goes on after the other scripts' Update, and comes off before the next frame's.
		private void LateUpdate()
		{
			Vector3 offset = Vector3.zero;
			Vector3 turn = Vector3.zero;
			foreach (Running shake in running.ToArray())
			{
				shake.elapsed += shake.multiplyByTimeScale ? Time.deltaTime : Time.unscaledDeltaTime;
				int k = (int)(shake.elapsed * shake.speed);
				if (k >= shake.numberOfShakes)
				{
					running.Remove(shake);
					continue;
				}
				float strength = Mathf.Pow(1f - shake.decay, k) * (k % 2 == 0 ? 1f : -1f);
				offset += shake.shakeAmount * (shake.distance * strength);
				turn += shake.rotationAmount * strength;
			}
			RemoveOffset();
			if (running.Count > 0)
			{
				appliedOffset = offset;
				appliedRotation = Quaternion.Euler(turn);
				transform.localPosition += appliedOffset;
				transform.localRotation = transform.localRotation * appliedRotation;
				positionWithOffset = transform.localPosition;
				rotationWithOffset = transform.localRotation;
			}
		}

		private void OnDisable()
		{
			RemoveOffset();
		}

		// Takes back the offset applied last; when another script has since placed the object
		// itself, its placement stands.
		private void RemoveOffset()
		{
			if (appliedOffset != Vector3.zero && transform.localPosition == positionWithOffset)
			{
				transform.localPosition -= appliedOffset;
			}
			if (!IsIdentity(appliedRotation) && SameRotation(transform.localRotation, rotationWithOffset))
			{
				transform.localRotation = transform.localRotation * Quaternion.Inverse(appliedRotation);
			}
			appliedOffset = Vector3.zero;
			appliedRotation = Quaternion.identity;
		}

		private static bool IsIdentity(Quaternion q)
		{
			return q.x == 0f && q.y == 0f && q.z == 0f;
		}

		private static bool SameRotation(Quaternion a, Quaternion b)
		{
			return a.x == b.x && a.y == b.y && a.z == b.z && a.w == b.w;
		}
	}
}
