/*
 * Assembles the game's object tree in code. It creates a camera, an inactive Prefabs parent
 * holding the Background, Game, Title and GameOver roots, and a GameManager whose controller list
 * points at those roots. Each builder creates named child objects, adds components and fills their
 * fields by name through Set. Play looks objects up by the names given here with GameObject.Find,
 * so renaming one breaks the matching command or screen line. BuildBasics and BuildSequences make
 * small standalone objects for the DOTween samples and leave the game tree alone.
 */
using System.Collections.Generic;
using System.Reflection;
using Game;
using Game.Background;
using Game.Player;
using Game.UI;
using GameOver;
using HyperCasual;
using ItemGroup;
using Manager;
using Title;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// Builds in code what the Unity scene holds: the main camera, the GameManager and, under an
    /// inactive parent, the prefabs it opens. Serialized fields are set as the inspector sets them.
    /// </summary>
    public static class ExampleScene
    {
        /// <summary>
        /// Copied onto each player's Rigidbody2D; Unity's default gravity scale is 1, so players
        /// fall ten times as fast.
        /// </summary>
        public const float PlayerGravityScale = 10;

        /// <summary>
        /// The item prefabs: Fule, Boost, ScoreUp.
        /// </summary>
        public static List<GameObject> Items { get; private set; }

        public static void Build()
        {
            // At z -10 the camera sees the objects built at z 0 in front of it, along the +z
            // direction a default camera faces.
            new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);
            var prefabs = new GameObject("Prefabs");
            // Deactivated before any child exists, so components added below it do not run Awake
            // yet and every root starts hidden.
            prefabs.SetActive(false);
            var manager = new GameObject("GameManager");
            // Set resolves controllerList on GameManager itself; the list order is Background,
            // Game, Title, GameOver.
            Set(manager.AddComponent<GameManager>(), ("controllerList", new List<BaseController>
            {
                Background(prefabs), Game(prefabs), Title(prefabs), GameOver(prefabs)
            }));
            manager.AddComponent<InputManager>();
            manager.AddComponent<ApplicationStatusDetector>();
        }

        public static Basics BuildBasics()
        {
            // cubeA and cubeB are public, so they are assigned directly; both start as empty
            // objects at the origin.
            var basics = new GameObject("Basics").AddComponent<Basics>();
            basics.cubeA = new GameObject("CubeA").transform;
            basics.cubeB = new GameObject("CubeB").transform;
            return basics;
        }

        public static Sequences BuildSequences()
        {
            var sequences = new GameObject("Sequences").AddComponent<Sequences>();
            sequences.target = new GameObject("Target").transform;
            return sequences;
        }

        private static BaseController Background(GameObject prefabs)
        {
            var root = Child(prefabs, "Background");
            var tiles = new List<BackgroundPresenter>();
            // Two tiles, Tile0 and Tile1, whose backNumber equals their index.
            for (var i = 0; i < 2; i++)
            {
                var tile = Child(root, "Tile" + i);
                tiles.Add(Set(tile.AddComponent<BackgroundPresenter>(), ("sprite", Blank(tile)), ("backNumber", i)));
            }
            return Set(root.AddComponent<BackgroundController>(), ("backgroundPresenterList", tiles));
        }

        private static BaseController Game(GameObject prefabs)
        {
            var root = Child(prefabs, "Game");
            var players = Child(root, "Players");
            // The first player must stay named Player, because Play.Screen reads the height from
            // the object with that name.
            var container = Set(players.AddComponent<PlayerContainer>(), ("playerList", new List<PlayerPresenter>
            {
                Player(players, "Player"), Player(players, "PlayerTwin")
            }));

            var ui = Child(root, "GameUI");
            var fuel = Child(ui, "Fuel");
            var icon = Child(fuel, "FuelIcon");
            // FindObjectsOfType skips inactive objects, so Play.Screen never counts this icon
            // itself, only active images whose names start with FuelIcon.
            icon.SetActive(false);
            var view = Set(ui.AddComponent<GameUIView>(), ("score", Child(ui, "Score").AddComponent<Text>()));
            var uiPresenter = Set(ui.AddComponent<GameUIPresenter>(), ("view", view),
                ("energyGroupView", Set(fuel.AddComponent<EnergyGroupView>(), ("fuleImage", icon.AddComponent<Image>()))));

            var items = Child(root, "Items");
            // The item objects are parented to Prefabs, not to the Items child, so they stay
            // inactive; each gets its ItemTag string as both name and tag.
            Items = new List<GameObject> { Item(prefabs, ItemTag.Fule), Item(prefabs, ItemTag.Boost), Item(prefabs, ItemTag.ScoreUp) };
            var generater = Set(items.AddComponent<ItemGenerater>(), ("itemList", Items));
            return Set(root.AddComponent<GameController>(), ("playerContainer", container), ("uiPresenter", uiPresenter),
                ("itemGroupPresenter", Set(items.AddComponent<ItemGroupPresenter>(), ("generater", generater))));
        }

        private static PlayerPresenter Player(GameObject parent, string name)
        {
            var player = Child(parent, name);
            var body = player.AddComponent<Rigidbody2D>();
            body.gravityScale = PlayerGravityScale;
            player.AddComponent<CircleCollider2D>();
            var rocketMan = Child(player, "RocketMan");
            // The renderer is not kept here; RocketMan itself goes to moveImage below, while
            // waitImage gets a SpriteRenderer.
            Blank(rocketMan);
            var view = Set(player.AddComponent<PlayerView>(), ("particleSystem", Child(player, "Fire").AddComponent<ParticleSystem>()),
                ("waitImage", Blank(Child(player, "WaitImage"))), ("moveImage", rocketMan));
            return Set(player.AddComponent<PlayerPresenter>(), ("body", body), ("view", view));
        }

        private static GameObject Item(GameObject prefabs, string tag)
        {
            var item = Child(prefabs, tag);
            item.tag = tag;
            var collider = item.AddComponent<CircleCollider2D>();
            // A trigger collider reports overlaps without pushing bodies apart, so players pass
            // through items.
            collider.isTrigger = true;
            var view = Set(item.AddComponent<ItemView>(), ("particleSystem", item.AddComponent<ParticleSystem>()),
                ("image", Blank(item)), ("collider", collider));
            Set(item.AddComponent<ItemPresenter>(), ("view", view));
            item.AddComponent<ItemDestroyer>();
            return item;
        }

        private static BaseController Title(GameObject prefabs)
        {
            var root = Child(prefabs, "Title");
            var view = Set(root.AddComponent<TitleView>(), ("startButton", Child(root, "StartButton").AddComponent<Button>()),
                ("bestScore", Child(root, "BestScore").AddComponent<Text>()));
            return Set(root.AddComponent<TitleController>(), ("presenter", Set(root.AddComponent<TitlePresenter>(), ("view", view))));
        }

        private static BaseController GameOver(GameObject prefabs)
        {
            var root = Child(prefabs, "GameOver");
            // ContinueButton and NoContinueButton are the names the continue and nocontinue
            // commands look up.
            var view = Set(root.AddComponent<GameOverView>(),
                ("continueButton", Child(root, "ContinueButton").AddComponent<Button>()),
                ("noContinuebutton", Child(root, "NoContinueButton").AddComponent<Button>()),
                ("countDownText", Child(root, "CountDown").AddComponent<Text>()),
                ("coverImage", Child(root, "Cover").AddComponent<Image>()));
            return Set(root.AddComponent<GameOverController>(), ("presenter", Set(root.AddComponent<GameOverPresenter>(), ("view", view))));
        }

        private static GameObject Child(GameObject parent, string name)
        {
            var child = new GameObject(name);
            // SetParent keeps world position by default; each new object starts at the origin, so
            // local and world positions agree here.
            child.transform.SetParent(parent.transform);
            return child;
        }

        private static SpriteRenderer Blank(GameObject obj)
        {
            var renderer = obj.AddComponent<SpriteRenderer>();
            renderer.sprite = new Sprite(1, 1);
            return renderer;
        }

        /// <summary>
        /// Writes each named field found on typeof(T), the compile-time type of target, public or
        /// not. An unknown name makes GetField return null and SetValue throw
        /// NullReferenceException. A value of the wrong type makes SetValue throw
        /// ArgumentException. Returns target so calls can nest, as in Game.
        /// </summary>
        private static T Set<T>(T target, params (string field, object value)[] values)
        {
            foreach (var (field, value) in values)
            {
                typeof(T).GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
            }
            return target;
        }
    }
}
