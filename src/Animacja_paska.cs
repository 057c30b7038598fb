using UnityEngine;

public class Animacja_paska : MonoBehaviour
{
	public RectTransform rt;
	private float timer;
	public float speed;

	// Update is called once per frame
	void Update()
	{
		// The x position wraps over a 2550-unit span starting at -1580, so the bar scrolls and
		// restarts.
		rt.anchoredPosition = new Vector3(-1580 + (timer * speed % 2550), rt.anchoredPosition.y, 0);

		timer += Time.deltaTime;
	}
}
