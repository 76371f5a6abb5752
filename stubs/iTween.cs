// Stand-in for the iTween tweening plug-in, written from the scripts' calls: each tween is a component on its object,
// waits its delay, starts from the value the object has then and reaches its target after its time, frame by frame.
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EasingType { linear, easeOutBack }

	enum Kind { Move, MoveBy, Scale, Fade }

	Kind kind;
	float time, delay, elapsed;
	bool begun;
	Vector3 from, to;
	EasingType easing;

	public static void moveTo(GameObject target, float time, float delay, Vector3 position, EasingType easing = EasingType.linear)
	{
		Add(target, Kind.Move, time, delay, position, easing);
	}

	public static void moveBy(GameObject target, float time, float delay, Vector3 amount)
	{
		Add(target, Kind.MoveBy, time, delay, amount, EasingType.linear);
	}

	public static void scaleTo(GameObject target, float time, float delay, Vector3 scale)
	{
		Add(target, Kind.Scale, time, delay, scale, EasingType.linear);
	}

	/// <summary>Fades the alpha of the object's SpriteRenderer or TextMesh colour.</summary>
	public static void fadeTo(GameObject target, float time, float delay, float alpha)
	{
		Add(target, Kind.Fade, time, delay, new Vector3(alpha, 0, 0), EasingType.linear);
	}

	static void Add(GameObject target, Kind kind, float time, float delay, Vector3 to, EasingType easing)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.time = time;
		tween.delay = delay;
		tween.to = to;
		tween.easing = easing;
	}

	private void Update()
	{
		elapsed += Time.deltaTime;
		if (elapsed < delay)
			return;
		if (!begun)
		{
			begun = true;
			from = Value();
			if (kind == Kind.MoveBy)
				to = from + to;
		}
		float t = time <= 0 ? 1 : Mathf.Clamp01((elapsed - delay) / time);
		float eased = t;
		if (easing == EasingType.easeOutBack)
		{
			// Passes the target by about a tenth, then settles on it.
			float u = t - 1;
			eased = 1 + 2.70158f * u * u * u + 1.70158f * u * u;
		}
		Apply(from + (to - from) * eased);
		if (t >= 1)
			gameObject.components.Remove(this);
	}

	Vector3 Value()
	{
		if (kind == Kind.Scale)
			return transform.localScale;
		if (kind == Kind.Fade)
			return new Vector3(GetComponent<SpriteRenderer>()?.color.a ?? GetComponent<TextMesh>().color.a, 0, 0);
		return transform.position;
	}

	void Apply(Vector3 value)
	{
		if (kind == Kind.Scale)
			transform.localScale = value;
		else if (kind != Kind.Fade)
			transform.position = value;
		else if (GetComponent<SpriteRenderer>() is SpriteRenderer sprite)
			sprite.color.a = value.x;
		else
			GetComponent<TextMesh>().color.a = value.x;
	}
}
