/*
 * Tests the GUI-texture main menu and the three menu cameras. The constructor parks every
 * GUITexture field of the handler at (-1, -1). A button then reading x 0.44 or 0.05 shows the
 * handler slid it in, and -1 shows it was left out. The camera marks sit at x 10 and x -10.
 * MenuCameraTests runs a path-following camera, a gliding camera and a rising camera in one world.
 */
using UnityEngine;
using Xunit;

// The GUI-texture menu (MenuHandler) and the menu cameras.
public class MenuHandlerTests : World
{
	readonly MenuHandler _handler;

	public MenuHandlerTests() : base("SharkMenu")
	{
		_handler = Make<MenuHandler>();
		// Reflection over the public fields finds each GUITexture, whatever its name, so none
		// starts on screen by accident.
		foreach (var field in typeof(MenuHandler).GetFields())
			if (field.GetValue(_handler) is GUITexture) Place((GUITexture)field.GetValue(_handler), -1, -1);
		Place(_handler.CamPosSet, 10, 0);
		Place(_handler.CamPosStore, -10, 0);
		// The 2.6 run lets the opening slide finish, so Play rests at x 0.44 before any test
		// clicks.
		Host.Run(2.6f);
	}

	[Fact]
	public void PlayOnceInLoadsSharkSelection()
	{
		Assert.Equal(0.44, _handler.Play.transform.position.x, 3);
		Click(_handler.Play);
		Assert.Equal("SharkSelection", Application.loadedLevelName);
	}

	[Fact]
	public void SettingsAndStoreBringTheirButtonsAndCameraAndHomeComesBack()
	{
		Click(_handler.Settings);
		Host.Run(3.1f);
		Assert.Equal(0.05, _handler.HomeSet.transform.position.x, 3);
		Assert.Equal(-1, _handler.Play.transform.position.x, 3);
		// The camera must travel toward CamPosSet at x 10, so anything past 9 counts as arrived.
		// The Store case checks past -9, toward CamPosStore.
		Assert.True(_handler.MyCamera.transform.position.x > 9);
		Click(_handler.HomeSet);
		Host.Run(3.1f);
		Assert.Equal(0.44, _handler.Play.transform.position.x, 3);
		Assert.Equal(-1, _handler.HomeSet.transform.position.x, 3);
		Click(_handler.Store);
		Host.Run(3.1f);
		Assert.Equal(0.05, _handler.HomeStore.transform.position.x, 3);
		Assert.True(_handler.MyCamera.transform.position.x < -9);
		Click(_handler.HomeStore);
		Host.Run(3.1f);
		Assert.Equal(0.44, _handler.Play.transform.position.x, 3);
	}
}

public class MenuCameraTests : World
{
	[Fact]
	public void MenuCamerasFlyGlideAndRise()
	{
		CameraMenu flying = Make<CameraMenu>();
		iTweenPath path = flying.gameObject.AddComponent<iTweenPath>();
		// The flying camera follows the path named MenuCamIn, from (0, 10, -20) down to (0, 2,
		// -8).
		path.pathName = "MenuCamIn";
		path.nodes.Add(new Vector3(0, 10, -20));
		path.nodes.Add(new Vector3(0, 2, -8));
		flying._endCameraRotation.rotation = Quaternion.Euler(20, 90, 0);
		CameraEffect gliding = Make<CameraEffect>();
		Place(gliding._storePosi, 0, 0, 30);
		CameraShift rising = Make<CameraShift>();
		Place(rising.btn_Up, 0.5f, 0.5f);
		rising.btn_Up.pixelInset = new Rect(0, 0, 50, 50);
		Host.Step();
		gliding.GoToStore();
		// The press lands inside the 50 by 50 inset anchored at the button's centre and is held
		// through the first five seconds. Rising climbs to y 50 and is still there after release.
		Host.Press(660, 420);
		Host.Run(5);
		Assert.Equal(50, rising.transform.position.y, 1);
		Assert.True(flying.transform.position.z < -5);
		Host.Release();
		Host.Run(5.1f);
		Assert.Equal(50, rising.transform.position.y, 1);
		// Compared as strings, so the flying camera only has to match the path's last node to the
		// rounding of Vector3.ToString.
		Assert.Equal(new Vector3(0, 2, -8).ToString(), flying.transform.position.ToString());
		Assert.True(gliding.transform.position.z > 29);
		Host.Run(1.5f);
		// 1.5 more lets the flying camera turn until its forward matches the forward of the end
		// rotation (20, 90, 0).
		Assert.Equal((Quaternion.Euler(20, 90, 0) * new Vector3(0, 0, 1)).ToString(), (flying.transform.rotation * new Vector3(0, 0, 1)).ToString());
	}
}
