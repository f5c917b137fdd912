// The start: does the host's part for the first scene, SharkMenu, as its scene file would, then runs it
// for a few seconds of frames on the engine stand-in.
using System;
using UnityEngine;

Host.NewWorld("SharkMenu");

// the main camera flies in along its path
GameObject camera = new GameObject("Main Camera");
camera.tag = "MainCamera";
camera.AddComponent<Camera>();
iTweenPath path = camera.AddComponent<iTweenPath>();
path.pathName = "MenuCamIn";
path.nodes.Add(new Vector3(0, 20, -60));
path.nodes.Add(new Vector3(0, 8, -30));
path.nodes.Add(new Vector3(0, 2, -12));
Host.Fill(camera.AddComponent<CameraMenu>());

// the menu: its pages, shark cards, GUI and the five sharks
GameObject manager = new GameObject("MenuManager");
MenuManager menu = manager.AddComponent<MenuManager>();
manager.AddComponent<menuAdd>();
menu._skarkPlayer = new GameObject[5];
menu._sharkVisible = new GameObject[5];
menu._sharkTeeth = new GameObject[5];
for (int i = 0; i < 5; i++)
{
	menu._skarkPlayer[i] = new GameObject("Shark" + (i + 1));
	menu._sharkVisible[i] = new GameObject("SharkBody" + (i + 1));
	menu._sharkVisible[i].AddComponent<Renderer>();
	menu._sharkVisible[i].transform.parent = menu._skarkPlayer[i].transform;
	menu._sharkTeeth[i] = new GameObject("SharkTeeth" + (i + 1));
	menu._sharkTeeth[i].transform.parent = menu._skarkPlayer[i].transform;
}
menu._mainCamera = camera;
Host.Fill(menu);
menu._bubblePanel.AddComponent<Renderer>();
// every page and card waits off the screen, on its left
foreach (UIparent page in new[] { menu._settingsPage, menu._playGame, menu._storePage, menu._menuPage, menu._sharkDisplay,
	menu._sharkSelection, menu._shark1, menu._shark2, menu._shark3, menu._shark4, menu._shark5 })
{
	page._outPosition = new Vector3(-1, 0, 0);
	page.transform.position = page._outPosition;
}

Host.Run(5);

Console.WriteLine("Cash shown: " + menu._cashText.text);
Console.WriteLine("Menu page at: " + menu._menuPage.transform.position);
