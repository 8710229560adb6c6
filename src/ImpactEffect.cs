/*
 * Destroys its GameObject once its ParticleSystem has no live particles.
 */
using UnityEngine;

public class ImpactEffect : MonoBehaviour
{
	private ParticleSystem ps;

	private void Start()
	{
		ps = GetComponent<ParticleSystem>();
	}

	private void Update()
	{
		if (!ps.IsAlive())
		{
			Destroy(gameObject);
		}
	}
}
