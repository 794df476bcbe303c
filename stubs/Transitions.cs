// Stand-ins for the UI transition components (outside code): TransitionMove slides an object
// between two local positions; TransitionScale and TransitionAlpha pulse its scale or its
// colour's alpha while enabled.
using UnityEngine;
using UnityEngine.UI;

public class TransitionMove : MonoBehaviour
{
	public Vector3 startPosition;
	public Vector3 endPosition;
	private const float duration = 0.5f;

	private Vector3 target;
	private float remaining;

	public void playForward()
	{
		slideTo(endPosition);
	}

	public void playReverse()
	{
		slideTo(startPosition);
	}

	private void slideTo(Vector3 position)
	{
		target = position;
		remaining = duration;
	}

	void Update()
	{
		if (remaining > 0f)
		{
			float step = Time.deltaTime >= remaining ? 1f : Time.deltaTime / remaining;
			remaining -= Time.deltaTime;
			transform.localPosition = Vector3.Lerp(transform.localPosition, target, step);
		}
	}
}

public class TransitionScale : MonoBehaviour
{
	private const float amount = 0.05f;
	private const float speed = 4f;

	void Update()
	{
		transform.localScale = Vector3.one * (1f + amount * Mathf.Sin(Time.time * speed));
	}
}

public class TransitionAlpha : MonoBehaviour
{
	private const float speed = 4f;

	void Update()
	{
		Graphic graphic = GetComponent<Graphic>();
		if (graphic != null)
		{
			Color color = graphic.color;
			color.a = 0.5f + 0.5f * Mathf.Sin(Time.time * speed);
			graphic.color = color;
		}
	}
}
