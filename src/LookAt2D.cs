using UnityEngine;

public static class TransformExtension {

	/// <summary>
	/// Turns about z so that the local forward axis points from the transform at target.
	/// </summary>
	public static void LookAt2D(this Transform self, Vector3 target, Vector2 forward) {
		Vector3 diff = target - self.position;
		float angle = Mathf.Atan2 (diff.y, diff.x) * Mathf.Rad2Deg - Mathf.Atan2 (forward.y, forward.x) * Mathf.Rad2Deg;
		self.eulerAngles = new Vector3 (self.eulerAngles.x, self.eulerAngles.y, angle);
	}
}
