using UnityEngine;

/// <summary>
/// A hurdle's mission value, matched against the mission's hurdle sequence.
/// </summary>
public class Hurdle : MonoBehaviour
{
	public new int tag;
}
