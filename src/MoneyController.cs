/*
 * Runs a coin shop screen driven by taps and clicks. Update keeps launching tapManager while
 * canTap is true, and tapManager turns a finished touch or mouse release into a ray whose hit
 * collider's name picks the action. Coin packs add to the PlayerPrefs balance and reload the
 * scene, so Awake reads the new total back into the label. animateButton clears canTap for the
 * length of its pulse, so no second tap is taken meanwhile.
 */
using UnityEngine;
using System.Collections;

public class MoneyController : MonoBehaviour {

	public AudioClip coinsCheckout ;
	public AudioClip tapSfx ;
	public GameObject playerMoney ;

	private int availableMoney ;
	private RaycastHit hitInfo ;
	private Ray ray ;
	private float buttonAnimationSpeed = 9.0f ;
	private bool canTap = true ;

	/// <summary>
	/// A missing key gives 0, so a fresh install starts with no coins.
	/// </summary>
	void Awake () {
		availableMoney = PlayerPrefs.GetInt("PlayerMoney") ;
		playerMoney.GetComponent<TextMesh> ().text = "Coins: " + availableMoney ;
	}

	void Update () {
		if (canTap == true) {
				StartCoroutine (tapManager ());
		}
	}

	IEnumerator tapManager () {
		// Only the first touch counts, and only in the frame in which it ends.
		if (Input.touches.Length > 0 && Input.touches [0].phase == TouchPhase.Ended) {
			ray = Camera.main.ScreenPointToRay (Input.touches [0].position);
		} else if (Input.GetMouseButtonUp (0)) {
			ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		} else {
			yield break ;
		}

		if (Physics.Raycast (ray, out hitInfo)) {
			GameObject objectHit = hitInfo.transform.gameObject;
			print (objectHit.name);
			switch (objectHit.name) {
//Handling Item Buttons Here
				case "coinPack-1": 
					StartCoroutine (animateButton (objectHit));
					availableMoney += 250 ;
					PlayerPrefs.SetInt ("PlayerMoney", availableMoney) ;
					playSfx (coinsCheckout) ;
					yield return new WaitForSeconds (1.5f);
					// Reloading the current scene is what refreshes the balance label, since only
					// Awake writes it.
					Application.LoadLevel (Application.loadedLevelName);
					break ;
				case "coinPack-2": 
					StartCoroutine (animateButton (objectHit));
					availableMoney += 600 ;
					PlayerPrefs.SetInt ("PlayerMoney", availableMoney) ;
					playSfx (coinsCheckout) ;
					yield return new WaitForSeconds (1.5f);
					Application.LoadLevel (Application.loadedLevelName);
					break ;
				case "coinPack-3": 
					StartCoroutine (animateButton (objectHit));
					availableMoney += 1500 ;
					PlayerPrefs.SetInt ("PlayerMoney", availableMoney) ;
					playSfx (coinsCheckout) ;
					yield return new WaitForSeconds (1.5f);
					Application.LoadLevel (Application.loadedLevelName);
					break ;

				case "BackButton" :
					playSfx (tapSfx) ;
					StartCoroutine (animateButton (objectHit));
					yield return new WaitForSeconds (1.0f);
					Application.LoadLevel ("Menu-c#");
					break ;
				
			}
		}
	}

	IEnumerator animateButton (GameObject _btn) {
		canTap = false ;
		Vector3 startingScale = _btn.transform.localScale ;
		// With a speed of 9, each half of the pulse takes about 1/9 of a second: up to 110% scale,
		// then back.
		Vector3 destinationScale = startingScale * 1.1f;
		float t = 0.0f ;

		while (t <= 1.0f) {
			t += Time.deltaTime * buttonAnimationSpeed;
			_btn.transform.localScale = new Vector3 (Mathf.SmoothStep (startingScale.x, destinationScale.x, t),
				Mathf.SmoothStep (startingScale.y, destinationScale.y, t),
				_btn.transform.localScale.z);
			yield return 0;
		}
		float r = 0.0f ;
		// SmoothStep clamps t to 1, so the first loop ends exactly at destinationScale and this
		// check passes.
		if (_btn.transform.localScale.x >= destinationScale.x) {
			while (r <= 1.0f) {
				r += Time.deltaTime * buttonAnimationSpeed;
				_btn.transform.localScale = new Vector3 (Mathf.SmoothStep (destinationScale.x, startingScale.x, r),
					Mathf.SmoothStep (destinationScale.y, startingScale.y, r),
					_btn.transform.localScale.z);
				yield return 0;
			}
		}
		if (r >= 1.0f) {
			canTap = true ;
		}
	}

	void playSfx (AudioClip _clip) {
		GetComponent<AudioSource>().clip = _clip ;
		// Playback only starts when the source is idle; a clip already playing is not restarted.
		if (GetComponent<AudioSource> ().isPlaying == false) {
			GetComponent<AudioSource> ().Play ();
		}
	}
}
