// The Game scene and its prefabs, built as Unity's scene file would hold them (blank art).
using UnityEngine;

public static class GameScene
{
	public static void RegisterPrefabs()
	{
	}

	public static void Build()
	{
	}

	public static void Show(System.Text.StringBuilder sb)
	{
	}
}
