using UnityEngine;

/// <summary>
/// Accumulates frame time and destroys this object after 0.75 seconds.
/// </summary>
public class rocketLifetime : MonoBehaviour {

	private float lifeTime;

	// Update is called once per frame
	void Update () {

		lifeTime += Time.deltaTime;

		if (lifeTime > 0.75f) {

			Destroy (this.gameObject);
		}

	}
}
