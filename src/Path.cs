/// <summary>
/// The flight paths of the play pods, in the order VainaPaths relies on: Random.Range(0, 4) picks
/// one of the first four.
/// </summary>
public enum Path {
	Straight,
	Line,
	Sine00,
	Sine01,
	Sine02
}
