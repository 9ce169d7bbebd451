/// <summary>
/// Three values, Position, Rotation and Scale, numbered 0, 1 and 2.
/// </summary>
public enum TransformProperty { Position, Rotation, Scale }
