/*
 * Serializable entry pairing an object with a transform property, a direction and a bounded
 * multiplier.
 */
using UnityEngine;

[System.Serializable]
public class ObjectCustom
{
	public GameObject MainObject;
	public TransformProperty transformPropery;
	public Direction direction;

	[Range(-10.0f,10.0f)]
	public float Multiply;
}
