/*
 * Pulls the particles of this object's system toward a target after DelayStartTime seconds, hiding
 * each one once it comes within HideDistance. OnEnable finds the target by tag and restarts the
 * delay, falling back to a hero or slug for the "Hero" tag. When moving starts, Update takes one
 * snapshot of the particles. Each frame it advances that snapshot and writes the survivors back
 * with SetParticles.
 */
using UnityEngine;
using System.Collections;

public class GParticleSystemMove : MonoBehaviour 
{
	public string TargetTag = "Hero";
	public float HideDistance = 30;
	
	public float time = 0.5f;
	public float Speed = 1000.5f;
	public float DelayStartTime = 3;
	public Vector3 Offset = new Vector3(0, 10, 0);

	private Transform _targetTransform;
	private bool _start = false;
	private int _particleCount;
	private bool _isSet = false;
	private bool[] _removedParticles;
	private ParticleSystem.Particle[] _particles;
	private ParticleSystem.Particle[] _checkParticles;

	void OnEnable() 
	{
		GameObject obj = GameObject.FindGameObjectWithTag(TargetTag);

        // The fallback applies only to the default tag. The hero counts only while its root object
        // is active; otherwise the active slug is used.
        if (obj == null && TargetTag == "Hero")
        {
            // 如果没有，尝试去获取slug
            MSGameObject hero = MSUtil.FindHero();
            if (hero != null && hero.RootGameObject.activeSelf) 
            {
                obj = hero.RootGameObject;
            }
            else
            {
                MSGameObject slug = MSUtil.FindActiveSlug();
                if (slug != null)
                {
                    obj = slug.RootGameObject;
                }
            }
        }
        if (obj)
        {
            _targetTransform = obj.transform;
        }
		// Clearing the old buffer and resetting _isSet make a reused instance take a fresh
		// snapshot.
		if (_particles != null)
        {
			System.Array.Clear(_particles, 0, _particles.Length);
        }
        _start = false;
        _isSet = false;
        StartCoroutine(StartMove());
    }
	
	IEnumerator StartMove()
	{
         yield return new WaitForSeconds(DelayStartTime);
         _start = true;
	}
	
	void Update() 
	{
		// Retries by tag alone each frame until a target is found; the hero and slug fallback is
		// not repeated here.
		if (_targetTransform == null)
		{
			GameObject obj = GameObject.FindGameObjectWithTag(TargetTag);
			
			if (obj)
			{
				_targetTransform = obj.transform;
			}
		}
		
		if (_start && _targetTransform != null)
		{
			Vector3 position = _targetTransform.position;
			// The target point is taken into this object's local space, and Offset is added there.
			position = transform.InverseTransformPoint(position);
			position = position + Offset;
			
			int count = particleSystem.particleCount;
			
			// The buffers grow to the live count but never shrink, and _removedParticles is
			// rebuilt along with them.
			if (_particles == null || _particles.Length < count) 
			{
				_removedParticles = new bool[count];
				_particles = new ParticleSystem.Particle[count];
				_checkParticles = new ParticleSystem.Particle[count];
			}
			
			if (!_isSet)
			{
				_isSet = true;
				// Only the first moving frame reads particles; _particleCount stays fixed, and
				// later frames move only these particles.
				_particleCount = particleSystem.GetParticles(_particles);
				System.Array.Clear(_removedParticles, 0, _removedParticles.Length);
			}
			
			System.Array.Clear(_checkParticles, 0, _checkParticles.Length);
			
			int aliveCount = 0;
			for (int index = 0; index < _particleCount; ++index) 
			{
				if (!_removedParticles[index])
				{
					Vector3 direction = position - _particles[index].position;
					
					if (direction.magnitude < HideDistance)
					{
						_removedParticles[index] = true;
					}
					else
					{
						// Later indices move faster: with Speed 1000.5, index 0 moves 1100.5 units
						// per second and index 4 moves 1500.5.
						_particles[index].position += direction.normalized * ((Speed + (index + 1) * 100) * Time.deltaTime);
						
						_checkParticles[aliveCount++] = _particles[index];
					}
				}
			}
			
			// Hidden particles are left out of the array, so they vanish from the system; once all
			// are hidden the count written back is zero.
			particleSystem.SetParticles(_checkParticles, aliveCount);
		}
	}
}
