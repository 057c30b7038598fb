using UnityEngine;

public class Animacja_matritx : MonoBehaviour
{
	public Transform rt;
	private float timer;

	public float speed;
	public float lok;

	// Update is called once per frame
	void Update()
	{
		// The offset wraps every 10 units, so the transform loops between lok and lok + 10.
		rt.localPosition = new Vector3(0, lok + (timer * speed % 10), 0);

		timer += Time.deltaTime;
	}
}
