/*
 * Covers surface placement, texture scrolling, held transforms, the viewport camera, the light
 * script's quality settings and stored bools, mostly on hand-built colliders or the started scene.
 */
using UnityEngine;
using Xunit;

public class WorldTests : SceneTest
{
	/// <summary>
	/// Makes a named box collider of the given size at a position, on an optional layer.
	/// </summary>
	static Transform Box(string name, Vector3 position, Vector3 size, int layer = 0)
	{
		GameObject go = new GameObject(name);
		go.layer = layer;
		go.transform.position = position;
		go.AddComponent<BoxCollider>().size = size;
		return go.transform;
	}

	[Fact]
	public void PlacesOnTheGroundBelowAndLogsAMiss()
	{
		Box("Ground", new Vector3(0, 1.5f, 0), new Vector3(10, 1, 10));
		GameObject runner = new GameObject("Runner");
		runner.transform.position = new Vector3(1, 10, 1);
		CharacterController controller = runner.AddComponent<CharacterController>();
		controller.center = new Vector3(0, 0.5f, 0);
		// The ground top is at 2 (centre 1.5 plus half of 1), and the controller is set 0.5 above
		// it, giving 2.5.
		Assert.Equal(new Vector3(1, 2.5f, 1), ColliderHelper.PlaceCharacterControllerOnSurface(runner.transform, controller));

		Transform crate = Box("Crate", new Vector3(1, 10, 1), new Vector3(1, 2, 1));
		Collider box = crate.GetComponent<Collider>();
		Assert.Equal(new Vector3(1, 4.5f, 1), ColliderHelper.PlacePrimitiveColliderOnSurface(crate, box, 0.5f));

		// With the last argument true, no hit is found before Floor exists, so the call prints "No
		// hit point returned" and returns zero.
		Assert.Contains("No hit point returned", Output(() => Assert.Equal(Vector3.zero, ColliderHelper.PlacePrimitiveColliderOnSurface(crate, box, 0.5f, true))));
		Box("Floor", new Vector3(0, -4, 0), new Vector3(10, 2, 10), 9);
		crate.rotation = Quaternion.AngleAxis(30, Vector3.forward);
		// After Floor is added on layer 9 the crate lands on it, and its 30 degree tilt is reset
		// so its up matches world up.
		Assert.Equal(new Vector3(1, -0.5f, 1), ColliderHelper.PlacePrimitiveColliderOnSurface(crate, box, 0.5f, true));
		Assert.True(crate.rotation * Vector3.up == Vector3.up);
	}

	[Fact]
	public void TexturesScrollWithTime()
	{
		Start();
		Run("wait 1");
		Material water = Find<Renderer>("Water").material, clouds = Find<Renderer>("Clouds").material;
		float t = Time.time * 0.1f;
		// With t as Time.time times 0.1, water's main map scrolls by t/10 and its bump map by
		// t/-7, while the clouds take a 0.2, 0.1 shift on both maps.
		Assert.Equal(new Vector2(t / 10, t), water.GetTextureOffset("_MainTex"));
		Assert.Equal(new Vector2(t / -7, t), water.GetTextureOffset("_BumpMap"));
		Assert.Equal(new Vector2(t + 0.2f, t + 0.1f), clouds.GetTextureOffset("_MainTex"));
		Assert.Equal(clouds.GetTextureOffset("_MainTex"), clouds.GetTextureOffset("_BumpMap"));
	}

	[Fact]
	public void TransformsHoldTheirRotationAndScale()
	{
		Start();
		Transform flag = Find<Transform>("Flag");
		flag.parent.eulerAngles = new Vector3(0, 90, 0);
		Transform sign = Find<Transform>("Sign");
		sign.localScale = Vector3.one;
		Run("wait 0.02");
		// The flag keeps facing world forward despite its parent turning 90 degrees, and the
		// sign's scale returns to 2.
		Assert.Equal(Vector3.forward, flag.forward);
		Assert.Equal(new Vector3(2, 2, 2), sign.localScale);
	}

	[Fact]
	public void ViewportFitsTheMarkersAsTheMainCameraSeesThem()
	{
		Start();
		Camera viewport = Find<Camera>("ViewportCamera");
		Assert.Equal(0.35f, viewport.rect.x, 4);
		Assert.Equal(0.4f, viewport.rect.y, 4);
		Assert.Equal(0.3f, viewport.rect.width, 4);
		Assert.Equal(0.3f, viewport.orthographicSize, 4);
		Find<Transform>("TopLeft").position = new Vector3(-4, 2, 0);
		Run("wait 0.02");
		// Moving the TopLeft marker to x -4 widens the viewport from 0.3 to 0.45.
		Assert.Equal(0.45f, viewport.rect.width, 4);
	}

	[Fact]
	public void SampleScriptsFollowLicenceAndWriteQuality()
	{
		Start();
		QualitySettings.shadowDistance = 5;
		Run("wait 0.02");
		Assert.True(Find<Light>("Light").enabled);
		// One frame puts shadow distance back to 20 and cascades to 2; setting ProOnly then turns
		// the light off.
		Assert.Equal(20, QualitySettings.shadowDistance);
		Assert.Equal(2, QualitySettings.shadowCascades);
		Find<SoftenerSampleProLightToggler>("Light").ProOnly = true;
		Run("wait 0.02");
		Assert.False(Find<Light>("Light").enabled);
	}

	[Fact]
	public void BoolsAreStoredAsOneOrZero()
	{
		PlayerPrefsX.SetBool("on", true);
		PlayerPrefsX.SetBool("off", false);
		PlayerPrefs.SetInt("two", 2);
		Assert.Equal(new[] { 1, 0 }, new[] { PlayerPrefs.GetInt("on"), PlayerPrefs.GetInt("off") });
		// Only a stored 1 reads as true, so 2 reads false; a missing key falls back to the
		// default.
		Assert.False(PlayerPrefsX.GetBool("two"));
		Assert.False(PlayerPrefsX.GetBool("off", true));
		Assert.True(PlayerPrefsX.GetBool("missing", true));
	}
}
