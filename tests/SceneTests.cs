/*
 * Checks the Test scene, where each slider sets one axis of the sphere object as an offset from
 * its start and the other axes follow so the offsets lie on a sphere. Each slider also updates a
 * label with the axis value. Also checks that CoefficientTable's constructor raises negative
 * inputs to zero.
 */
using ELVIVEX.SuperLevelOptimizer;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TestSceneTests : GameTest
{
	static Vector3 Sphere () => Find ("Sphere").transform.position;

	[Fact]
	public void EachSliderSetsTheObjectAtItsStartPlusAnOffsetOnTheSphere ()
	{
		// The sphere of (2, 4, 4): Cons is 9, so 2 pairs with about 2.24 and 1 with about 2.83.
		Run ("load Test", "set XSlider 2", "set XSlider 2");
		Assert.Equal (new[] { 4, 6.24f, 4 }, new[] { Sphere ().x, Sphere ().y, Sphere ().z }, new Near ());
		Assert.Equal ("X = 4", Find ("X").GetComponent<Text> ().text);
		Run ("set YSlider 1");
		// Each slider works from the start (2, 4, 4), not from the last position: Y 1 puts y at 5,
		// moves x to 2 + 2.83 and sets z back to 4.
		Assert.Equal (new[] { 4.83f, 5, 4 }, new[] { Sphere ().x, Sphere ().y, Sphere ().z }, new Near ());
		Assert.Equal ("Y = 5", Find ("Y").GetComponent<Text> ().text);
		Run ("set ZSlider 2");
		Assert.Equal (new[] { 4.24f, 4, 6 }, new[] { Sphere ().x, Sphere ().y, Sphere ().z }, new Near ());
		Assert.Equal ("Z = 6", Find ("Z").GetComponent<Text> ().text);
	}

	[Fact]
	public void ASliderValueOnOrOutsideTheSphereMovesNothing ()
	{
		// Z 3 squares to 9, the same as Cons, so the message is logged and the sphere stays at its
		// start.
		Run ("load Test", "set ZSlider 3");
		Assert.Contains ("Value is Higher Than Constant", Log);
		Assert.Equal (new Vector3 (2, 4, 4), Sphere ());
	}

	/// <summary>
	/// Floats compare equal within 0.01. The constant hash sends every comparison through Equals.
	/// </summary>
	class Near : System.Collections.Generic.IEqualityComparer<float>
	{
		public bool Equals (float a, float b) => System.Math.Abs (a - b) < 0.01f;
		public int GetHashCode (float f) => 0;
	}
}

public class CoefficientTableTests
{
	[Fact]
	public void NegativeValuesAreRaisedToZero ()
	{
		// Each negative part is raised to 0 and every other part is kept, in the float, the vector
		// and the color alike.
		var table = new CoefficientTable (-2, new Vector4 (-1, 2, 0, 3), new Color (-0.5f, 0.5f, -1, 1));
		Assert.Equal (0, table.floatValue);
		Assert.Equal (new Vector4 (0, 2, 0, 3), table.vectorValue);
		Assert.Equal (new Color (0, 0.5f, 0, 1), table.colorValue);
	}
}
