using UnityEngine;

// Blank placeholders for the game's art and sound, each named after the field and index that holds it.
public static class Art
{
	// A blank sprite of the given size in world units (100 pixels a unit).
	public static Sprite Sprite(string name, float width = 1f, float height = 1f)
	{
		Texture2D texture = new Texture2D((int)(width * 100), (int)(height * 100));
		texture.name = name;
		return UnityEngine.Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
	}

	public static Sprite[] Sprites(string field, int count, float width = 1f, float height = 1f)
	{
		Sprite[] sprites = new Sprite[count];
		for (int i = 0; i < count; i++)
			sprites[i] = Sprite(field + "[" + i + "]", width, height);
		return sprites;
	}

	// A silent clip that lasts the given seconds.
	public static AudioClip Clip(string name, float seconds)
	{
		return AudioClip.Create(name, (int)(seconds * 1000), 1, 1000, false);
	}

	// An object with a placeholder sprite, under the given parent.
	public static GameObject Object(string name, Transform parent, Vector3 localPosition, Sprite sprite)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
			go.transform.SetParent(parent, false);
		go.transform.localPosition = localPosition;
		if (sprite != null)
			go.AddComponent<SpriteRenderer>().sprite = sprite;
		return go;
	}

	// A button: a sprite, a collider of its size, a sound source and the given script.
	public static T Button<T>(string name, Transform parent, Vector3 localPosition, Sprite sprite) where T : Component
	{
		GameObject go = Object(name, parent, localPosition, sprite);
		go.AddComponent<BoxCollider2D>();
		go.AddComponent<AudioSource>();
		return go.AddComponent<T>();
	}

	// The scene's orthographic camera.
	public static GameObject Camera()
	{
		GameObject go = new GameObject("Main Camera");
		go.transform.position = new Vector3(0, 0, -10);
		go.AddComponent<UnityEngine.Camera>();
		return go;
	}
}
