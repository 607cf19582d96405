using UnityEngine;
using System.Collections;

/// <summary>
/// Flashes a light like lightning: 3 to 6 random intensities between 3 and 5, one per fixed
/// timestep, then darkness for 1 or 2 seconds, repeating without end.
/// </summary>
public class ThunderLight : MonoBehaviour
{
	private Light light;
	
	void Start()
	{
			light = GetComponent<Light>();
			StartCoroutine("Change");
	}
	
	 IEnumerator Change()
	{
	int changes = GetRandomValue(3, 6);
			
		for (int i = 0; i < changes; i++)
		{
		float target = GetRandomValue(3.0f, 5.0f); 
				
				light.intensity = target;            
				yield return new WaitForSeconds(Time.fixedDeltaTime);
			}
			
			light.intensity = 0.0f;
			
		int random = GetRandomValue(1, 2);
			
			yield return new WaitForSeconds(random);
			// The coroutine restarts itself by name to repeat.
			StartCoroutine("Change");
	}
		
	public int GetRandomValue (int min, int max)
	{
	// Each call builds a new generator seeded from a new GUID's hash. Adding 1 to max makes the
	// range include max, so (1, 2) yields 1 or 2.
	System.Random random = new System.Random(System.Guid.NewGuid().GetHashCode());
		return random.Next(min, max + 1);
	}

	public float GetRandomValue (float min, float max)
	{
	System.Random random = new System.Random(System.Guid.NewGuid().GetHashCode());
		return (float)(random.NextDouble() * (max - min) + min);
	}
}
