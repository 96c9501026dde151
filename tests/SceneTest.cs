using System.Reflection;
using UnityEngine;
using Xunit;

// Constants and the engine stand-in are static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from Constants' first values and a new scene, built and started as the example
/// builds and starts it, on a 768x1024 screen.
/// </summary>
public abstract class SceneTest
{
	static readonly FieldInfo[] constants = typeof(Constants).GetFields();
	static readonly object[] firstValues = System.Array.ConvertAll(constants, f => f.GetValue(null));
	protected Scene s;

	protected SceneTest()
	{
		for(int i = 0; i < constants.Length; i ++)
		{
			constants[i].SetValue(null, firstValues[i]);
		}
		Screen.SetResolution(768, 1024, true);
		s = new Scene();
		Engine.Run(0);
	}

	protected static bool[] active(GameObject[] objects)
	{
		return System.Array.ConvertAll(objects, o => o.activeSelf);
	}

	protected static float y(Component c)
	{
		return c.transform.localPosition.y;
	}
}
