// Stand-in for the LeanTween tween library (outside code): move and scale tweens that run on the
// engine's frame clock and call their completion when they end.
using System;
using System.Collections.Generic;
using UnityEngine;

public class LTDescr
{
	internal GameObject target;
	internal bool isMove;
	internal Vector3 from;
	internal Vector3 to;
	internal float time;
	internal float passed;
	internal Action onComplete;

	public LTDescr setOnComplete(Action onComplete)
	{
		this.onComplete = onComplete;
		return this;
	}
}

/// <summary>
/// The runner object is made on first use, as the library makes its own; a tween whose object is
/// destroyed is dropped without its completion.
/// </summary>
public class LeanTween : MonoBehaviour
{
	private static LeanTween runner;
	private static readonly List<LTDescr> tweens = new List<LTDescr>();

	public static LTDescr move(GameObject gameObject, Vector3 to, float time)
	{
		return add(new LTDescr { target = gameObject, isMove = true, from = gameObject.transform.position, to = to, time = time });
	}

	public static LTDescr scale(GameObject gameObject, Vector3 to, float time)
	{
		return add(new LTDescr { target = gameObject, from = gameObject.transform.localScale, to = to, time = time });
	}

	private static LTDescr add(LTDescr tween)
	{
		if (runner == null)
		{
			tweens.Clear();
			runner = new GameObject("~LeanTween").AddComponent<LeanTween>();
		}
		tweens.Add(tween);
		return tween;
	}

	void Update()
	{
		foreach (LTDescr tween in tweens.ToArray())
		{
			if (tween.target == null)
			{
				tweens.Remove(tween);
				continue;
			}
			tween.passed += Time.deltaTime;
			float ratio = tween.time <= 0f ? 1f : tween.passed / tween.time;
			Vector3 value = Vector3.Lerp(tween.from, tween.to, ratio);
			if (tween.isMove)
			{
				tween.target.transform.position = value;
			}
			else
			{
				tween.target.transform.localScale = value;
			}
			if (ratio >= 1f)
			{
				tweens.Remove(tween);
				if (tween.onComplete != null)
				{
					tween.onComplete();
				}
			}
		}
	}
}
