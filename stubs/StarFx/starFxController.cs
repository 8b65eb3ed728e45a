// Stands in for the star-effect asset: ea is the number of stars it shows.
using UnityEngine;

public class starFxController : MonoBehaviour
{
	public int ea;
}
