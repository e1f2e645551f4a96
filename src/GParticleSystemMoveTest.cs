/*
 * Does the same particle pull as GParticleSystemMove, but toward the world point under the
 * screen's top-left corner as seen by the camera named GameCamera. Once every snapshot particle
 * has been hidden, it returns the effect to the "MSEffect" pool.
 */
using UnityEngine;
using System.Collections;

public class GParticleSystemMoveTest : MonoBehaviour 
{
	public Camera gameCamera;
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

		if (_particles != null)
      {
			System.Array.Clear(_particles, 0, _particles.Length);
      }
        _start = false;
        _isSet = false;
		
		// The camera is looked up by name on each enable.
		GameObject gameCameraObj = GameObject.Find("GameCamera");
		gameCamera = gameCameraObj.camera;
		
		StartCoroutine(StartMove());
	}
	
	IEnumerator StartMove()
	{
         yield return new WaitForSeconds(DelayStartTime);
         _start = true;
	}
	
	void Update() 
	{
		// Screen position (0, Screen.height) is the top-left corner, taken at depth 0. It is
		// recomputed every frame, even before the delay ends.
		Vector3 screenPoint = gameCamera.ScreenToWorldPoint(new Vector3(0, Screen.height, 0));
		
		if (_start)
		{
			Vector3 position = screenPoint;
			position = transform.InverseTransformPoint(position);
			position = position + Offset;
			
			int count = particleSystem.particleCount;
			
			if (_particles == null || _particles.Length < count) 
			{
				_removedParticles = new bool[count];
				_particles = new ParticleSystem.Particle[count];
				_checkParticles = new ParticleSystem.Particle[count];
			}
			
			if (!_isSet)
			{
				_isSet = true;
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
						_particles[index].position += direction.normalized * ((Speed + (index + 1) * 100) * Time.deltaTime);
						
						_checkParticles[aliveCount++] = _particles[index];
					}
				}
			}
			
			particleSystem.SetParticles(_checkParticles, aliveCount);
			// Returns at the first particle still moving. Only when none remain, including a
			// snapshot of zero particles, does the effect despawn.
			for (int count1 = 0; count1 < _particleCount; ++count1) 
			{
				if (!_removedParticles[count1])
				{
					return;
				}
			}
			
			SpawnManager.Despawn("MSEffect", transform, true);
		}
	}
}
