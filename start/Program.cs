// The start: the game opens in its main menu (scene 0). This host does Unity's part: it builds the
// menu with the real scripts, runs frames, clicks the tree, the mountain, the music button and
// Start, and prints what came of it.
using System;
using UnityEngine;

// Camera.main finds this object by its MainCamera tag, and Engine.Click and the mouse handling
// both need Camera.main to turn world points into screen points and back.
var camera = new GameObject("Main Camera") { tag = "MainCamera" };
// Orthographic, so a click's ray runs along the camera's forward axis and hits whatever collider
// covers the clicked x and y, at any depth.
camera.AddComponent<Camera>().orthographic = true;
// Ten units behind the plane z = 0, where the click areas stand.
camera.transform.position = new Vector3(0, 0, -10);

GameObject Button(string name) { var b = new GameObject(name); b.AddComponent<UIButton>(); return b; }
var menu = new GameObject("MainMenu").AddComponent<MainMenu>();
menu.buttonStart = Button("Start"); menu.buttonClose = Button("Close"); menu.buttonHide = Button("Hide"); menu.buttonBack = Button("Back");
menu.buttonGame1 = Button("Game1"); menu.buttonGame2 = Button("Game2"); menu.buttonGame3 = Button("Game3"); menu.buttonGame4 = Button("Game4");
menu.buttonBGM = Button("BGM");
menu.buttonBGM.AddComponent<UISprite>().spriteName = "music_01";
menu.BottonManager = new GameObject("BottonManager");
menu.HideManager = new GameObject("HideManager");
menu.HideManager.SetActive(false);
menu.audioController = new GameObject("audioController");
menu.audioController.AddComponent<AudioSource>().Play();
menu.boat01 = new GameObject("boat01"); menu.boat01Speed = 1;
menu.boat02 = new GameObject("boat02"); menu.boat02Speed = -1;

// A Collider keeps its default size of one, so it is a unit box at the object's position, and the
// clicks below land at its centre.
var tree = new GameObject("treeClickArea");
tree.AddComponent<Collider>();
tree.transform.position = new Vector3(-3, 0, 0);
var mountain = new GameObject("mountainClickArea");
mountain.AddComponent<Collider>();
mountain.transform.position = new Vector3(3, 1, 0);

menu.flowerParticle = Engine.Prefab("flowerParticle");
menu.flowerParticle.tag = "Flower";
menu.flowerParticle.AddComponent<ParticleControl>().lifeTime = 3;
menu.bird = Engine.Prefab("bird");
menu.bird.tag = "bird";
menu.bird.AddComponent<Renderer>();
var flight = menu.bird.AddComponent<AnimationControl>();
flight.textures = new[] { new Texture2D(1, 1), new Texture2D(1, 1) };
flight.repeatTime = 0.1f;
flight.direction = Vector3.up;

// Ten frames first, so that every script has had Awake and Start before any click.
Engine.Frame(10);
// Each Click takes two frames: the button goes down in one and up in the next.
Engine.Click(tree.transform.position);
Engine.Click(mountain.transform.position);
Engine.Frame(100);
Console.WriteLine("flowers alive: " + GameObject.FindGameObjectsWithTag("Flower").Length);
Console.WriteLine("birds alive: " + GameObject.FindGameObjectsWithTag("bird").Length);
Console.WriteLine("boat01 at " + menu.boat01.transform.position + ", boat02 at " + menu.boat02.transform.position);
menu.buttonBGM.SendMessage("OnClick");
Console.WriteLine("music sprite: " + menu.buttonBGM.GetComponent<UISprite>().spriteName + ", music playing: " + menu.audioController.audio.isPlaying);
// Engine.Frame applies a requested level only in a frame later than the one recorded with the
// request, so two frames run before loadedLevel is read.
menu.buttonStart.SendMessage("OnClick");
Engine.Frame(2);
Console.WriteLine("level loaded: " + Application.loadedLevel);
