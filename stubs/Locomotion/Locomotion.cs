// Stands in for the character-locomotion helper: hands the speed and direction to the animator's parameters.
using UnityEngine;

public class Locomotion
{
	readonly Animator animator;

	public Locomotion (Animator animator) { this.animator = animator; }

	public void Do (float speed, float direction)
	{
		animator.SetFloat ("Speed", speed);
		animator.SetFloat ("Direction", direction);
	}
}
