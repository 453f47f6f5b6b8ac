/*
 * Checks the number display: digits run leftward from the anchor, spaced by the scale, and are
 * kept and reused for a shorter number before all are removed by tag. The assembly attribute turns
 * off parallel test runs, because the tests share static state such as the host, Score.score and
 * the console writer.
 */
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class DigitsTests {
	[Fact]
	public void DigitsRunRightToLeftAreReusedMovedAndCleared () {
		Host.Begin(7, 1136, 640);
		DynamicNumber number = new DynamicNumber(new Vector3(100, 0, 0), new Vector3(2, 0.1f, 2), "digits");
		number.dispDynamicNumber(352);
		// Sorting by x descending puts the rightmost digit first, so the array reads 352
		// backwards: 2, 5, 3.
		GameObject[] digits = GameObject.FindGameObjectsWithTag("digits").OrderByDescending(d => d.transform.position.x).ToArray();
		Assert.Equal(new[] { "number2", "number5", "number3" }, digits.Select(d => d.renderer.material.name.Substring(24)));
		// Scale x 2 gives 20 units per digit: 100, then 80, then 60.
		Assert.Equal(new[] { 100f, 80f, 60f }, digits.Select(d => d.transform.position.x));

		number.setNumberPosition(new Vector3(0, 0, 0));
		number.setNumberScalse(new Vector3(1, 0.1f, 1));
		number.dispDynamicNumber(47);
		// The third object from 352 stays alive, so showing 47 reuses objects rather than
		// rebuilding them.
		Assert.Equal(3, GameObject.FindGameObjectsWithTag("digits").Length);
		Assert.Equal("Materials/DynamicNumber/number7", digits[0].renderer.material.name);
		// At scale x 1 the spacing shrinks to 10, so the digits sit at 0 and −10 from the new
		// anchor.
		Assert.Equal(new[] { 0f, -10f }, new[] { digits[0].transform.position.x, digits[1].transform.position.x });
		Assert.Equal(1f, digits[1].transform.localScale.x);

		number.dynamicNumberAllDestroy("digits");
		// The emptiness check comes only after a frame has run.
		Engine.Frame();
		Assert.Empty(GameObject.FindGameObjectsWithTag("digits"));
	}
}
