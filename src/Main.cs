// The start: builds the root objects that the game's scene held (or one SDK sample scene) and runs the player loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.UI;
using SolvoVik.Utilities.Audio;
using SolvoVik.Utilities.Localization;

public static class Boot
{
    // The scene's roots, in the order the scene held them: each a GameObject named after its first component.
    static readonly Type[][] SceneRoots =
    {
        new[] { typeof(PlatformControllerManager) },
        new[] { typeof(LocalizationManager) },
        new[] { typeof(LanguageManager) },
        new[] { typeof(GoogleDataLinker) },
        new[] { typeof(GameSettingController) },
        new[] { typeof(SaveInfoManager) },
        new[] { typeof(AnalyticManager) },
        new[] { typeof(HintV2Manager) },
        new[] { typeof(ResourceManager) },
        new[] { typeof(SocialController) },
        new[] { typeof(MainController) },
        new[] { typeof(AudioController), typeof(AudioDefault), typeof(AudioMission), typeof(AudioNotification),
            typeof(AudioRoomHUD), typeof(AudioSpaceHUD), typeof(AudioBGM) },
        new[] { typeof(CameraGroupController) },
        new[] { typeof(GameDataController) },
        new[] { typeof(GameController) },
        new[] { typeof(UIRootController) },
        new[] { typeof(UITalkController) },
    };

    public static void Main(string[] args)
    {
        PeltaroServices.PeltaroServer.Start();
        BuildScene(args.Length > 0 ? args[0] : null);
        PlayerLoop.Run(Console.In);
    }

    // Builds the Main scene, or the sample scene whose class is named; roots are made inactive, then woken together,
    // so that a root's field that names another root finds it. The plain values a root held in the scene come from
    // Resources/Scene/<Type>.json.
    public static void BuildScene(string sample = null)
    {
        IEnumerable<Type[]> roots = SceneRoots;
        if (!string.IsNullOrEmpty(sample))
        {
            var type = typeof(Boot).Assembly.GetTypes().FirstOrDefault(t => t.Name == sample && typeof(MonoBehaviour).IsAssignableFrom(t));
            if (type == null)
            {
                throw new ArgumentException("no sample scene named " + sample);
            }
            roots = new[] { new[] { type } };
        }
        var objects = new List<GameObject>();
        foreach (var types in roots)
        {
            var go = new GameObject(types[0].Name);
            go.SetActive(false);
            foreach (var type in types)
            {
                var component = go.AddComponent(type);
                var sceneData = Resources.Load<TextAsset>("Scene/" + type.Name);
                if (sceneData != null)
                {
                    JsonConvert.PopulateObject(sceneData.text, component);
                }
                if (component.GetType().BaseType.IsGenericType && component.GetType().BaseType.GetGenericTypeDefinition() == typeof(AudioDataBase<>))
                {
                    FillSoundTable(component);
                }
            }
            objects.Add(go);
        }
        if (string.IsNullOrEmpty(sample))
        {
            BuildRoom(objects.Select(go => go.GetComponent<GameController>()).First(game => game != null));
            ScreenPrefabs.Build(objects.Select(go => go.GetComponent<UIRootController>()).First(root => root != null));
        }
        foreach (var go in objects)
        {
            go.SetActive(true);
        }
        if (!string.IsNullOrEmpty(sample))
        {
            WireSampleButtons(objects[0].GetComponent(roots.First()[0]));
        }
    }

    #region The room
    // The room's content that the scene held (its art is missing): one layer with the first two rooms' tiles, a few props
    // named by their story ids (the IAP props naming their catalogue rows) and the About-us prop, Emeth and Lisa with
    // the anchors their cosmetics are worn on (and those cosmetics' prefabs), the dog, the black light over the closed room, and the intro cutscene.
    // The room wakes up when a game starts (GameController.StartGame); what is not built here gets its blank placeholder then.
    static void BuildRoom(GameController game)
    {
        RoomController room = BuildRoomPart<RoomController>(game.transform, "RoomController");
        room.gameObject.SetActive(false);
        game.roomCtrl = room;

        var layer = BuildRoomPart<RoomLayerBase>(room.transform, "RoomLayer");
        layer.gameObject.AddComponent<Rigidbody2D>();
        layer.heightOfTile = RoomTileHeight;
        layer.tiles = new List<RoomTileBase>();
        room.roomLayers.Add(layer);

        Transform centralRoom = BuildRoomTile(room, layer, ConstValue.FIRSTROOM_NAME);
        BuildRoomPart<RoomPropBase>(centralRoom, "Prop_Projector");
        BuildRoomPart<RoomPropWithState>(centralRoom, "Prop_Terminal");
        var antenna = BuildRoomPart<RoomPropIAPBase>(centralRoom, "Prop_Antenna");
        antenna.iapId = "IAP_Hat_Emeth";
        antenna.lockStoryId = "Prop_Antenna_Lock";
        room.twitterObj = BuildIAPProp(centralRoom, "Prop_Twitter", "IAP_Social_Twitter");
        room.facebookObj = BuildIAPProp(centralRoom, "Prop_Facebook", "IAP_Social_Facebook");
        room.weiboObj = BuildIAPProp(centralRoom, "Prop_Weibo", "IAP_Social_Weibo");
        room.instagramObj = BuildIAPProp(centralRoom, "Prop_Instagram", "IAP_Social_Instagram");
        room.youtubeObj = BuildIAPProp(centralRoom, "Prop_Youtube", "IAP_Social_Youtube");
        BuildRoomPart<RoomPropAboutUs>(centralRoom, "Prop_AboutUs");

        Transform planetsRoom = BuildRoomTile(room, layer, "Tile02_PlanetsRoom");
        var blackLight = BuildRoomPart<RoomBlackLightBase>(planetsRoom, "BlackLight");
        blackLight.storyId = "Tile02_BlackLight";
        blackLight.weekStoryId = "Tile02_BlackLight_Weak";
        planetsRoom.GetComponent<RoomTileBase_AniState>().roomCollider = blackLight.gameObject.AddComponent<BoxCollider>();

        room.heroCtrl = BuildRoomPart<RoomAvatarController>(room.transform, "Emeth");
        room.heroCtrl.avatarType = EnumRoomAvatar.HERO;
        BuildAvatarAnchors(room.heroCtrl, EnumAvatarAnchor.HEAD, EnumAvatarAnchor.BODY);
        room.heroineCtrl = BuildRoomPart<RoomAvatarController>(room.transform, "Lisa");
        room.heroineCtrl.avatarType = EnumRoomAvatar.HEROINE;
        BuildAvatarAnchors(room.heroineCtrl, EnumAvatarAnchor.HEAD);
        BuildAvatarProduct(SRResources.IAPAvatar.IAP_Antenna, EnumProduct.HAT_EMETH, EnumAvatarAnchor.HEAD);
        BuildAvatarProduct(SRResources.IAPAvatar.IAP_Rocket, EnumProduct.HAT_ROCKET_EMETH, EnumAvatarAnchor.HEAD);
        BuildAvatarProduct(SRResources.IAPAvatar.IAP_RobotHead, EnumProduct.HEAD_ARMOR_EMETH, EnumAvatarAnchor.HEAD);
        BuildAvatarProduct(SRResources.IAPAvatar.IAP_Robot, EnumProduct.BODY_ARMOR_EMETH, EnumAvatarAnchor.BODY);
        BuildAvatarProduct(SRResources.IAPAvatar.IAP_Projector, EnumProduct.HAT_LISA, EnumAvatarAnchor.HEAD);
        BuildAvatarProduct(SRResources.IAPAvatar.IAP_Stars, EnumProduct.HAT_STARS_LISA, EnumAvatarAnchor.HEAD);

        room.dogObj = BuildRoomPart<PetController>(room.transform, "Dog").gameObject;
        room.dogObj.GetComponent<PetController>().useStoryId = "Pet_Dog";

        room.roomCutsceneCtrl = BuildRoomPart<RoomCutsceneCtrl>(room.transform, "RoomCutscene");
        var intro = BuildRoomPart<CinemaDirector.Cutscene>(room.roomCutsceneCtrl.transform, EnumRoomCutscene.INTRO_CUTSCENE.ToString());
        room.roomCutsceneCtrl.cutscenes.Add(intro);

        room.roomSpaceTerminalCtrl = BuildRoomPart<RoomSpaceTerminalController>(room.transform, "RoomSpaceTerminal");
        room.roomSpaceTerminalCtrl.gameObject.AddComponent<AudioSource>();
        room.roomSpaceTerminalCtrl.spaceTerminalStringKeys = new[] { "UISpaceTerminal_Send", "UISpaceTerminal_Receive" };
    }

    // A room's tile is 1240 pixels high, 100 pixels a unit.
    const float RoomTileHeight = 12.4f;

    // A room's tile: where the heroes stand, its animation state, and its collider (the black light's when it has one).
    static Transform BuildRoomTile(RoomController room, RoomLayerBase layer, string roomName)
    {
        var tileBase = BuildRoomPart<RoomTileBase>(layer.transform, roomName);
        tileBase.parentLayerBase = layer;
        GameObject tile = tileBase.gameObject;

        var avatarBase = tile.AddComponent<RoomAvatarBase>();
        avatarBase.avatarTrans = new Transform[2];
        avatarBase.ResetPos();

        var aniState = tile.AddComponent<RoomTileBase_AniState>();
        aniState.animator = tile.AddComponent<Animator>();
        aniState.roomCollider = tile.AddComponent<BoxCollider>();

        layer.tiles.Add(tileBase);
        room.showRooms.Add(tileBase);
        room.showRoomAnis.Add(aniState);
        return tile.transform;
    }

    // A room prop of an IAP product: its catalogue row, and its looks when unlocked and when locked.
    static RoomPropIAPBase BuildIAPProp(Transform parent, string name, string iapId)
    {
        var prop = BuildRoomPart<RoomPropIAPBase>(parent, name);
        prop.iapId = iapId;
        prop.unlockObj = BuildRoomPart<Transform>(prop.transform, "Unlock").gameObject;
        prop.lockObj = BuildRoomPart<Transform>(prop.transform, "Lock").gameObject;
        return prop;
    }

    // A hero's anchors, where the cosmetics are worn: a child of the hero for each.
    static void BuildAvatarAnchors(RoomAvatarController avatar, params EnumAvatarAnchor[] anchors)
    {
        foreach (var anchor in anchors)
        {
            var item = BuildRoomPart<Transform>(avatar.transform, "Anchor_" + anchor).gameObject;
            avatar.avatarAnchors.Add(new AvatarAnchor { type = anchor, item = item });
        }
    }

    // A cosmetic's prefab (Resources/StarReports/IAPAvatar): the product it is, the anchor it is worn on, the story its tap tells.
    static void BuildAvatarProduct(TypeSafe.PrefabResource prefab, EnumProduct product, EnumAvatarAnchor anchor)
    {
        var iapBase = prefab.Load().AddComponent<RoomAvatarIAPBase>();
        iapBase.product = product;
        iapBase.equipAnchor = anchor;
        iapBase.storyId = prefab.Name;
    }

    static T BuildRoomPart<T>(Transform parent, string name) where T : Component
    {
        var part = new GameObject(name);
        part.transform.SetParent(parent);
        return part.AddComponent<T>();
    }
    #endregion

    // The scene's sound tables held a clip for each call type; the art is missing, so each is a blank clip named after it.
    static void FillSoundTable(Component table)
    {
        var entries = (IList)table.GetType().GetField("audioDatas").GetValue(table);
        var entryType = entries.GetType().GetGenericArguments()[0];
        foreach (var callType in Enum.GetValues(entryType.GetField("type").FieldType))
        {
            object entry = Activator.CreateInstance(entryType);
            entryType.GetField("type").SetValue(entry, callType);
            entryType.GetField("clip").SetValue(entry, new AudioClip { name = callType.ToString() });
            entries.Add(entry);
        }
    }

    // Unity calls these itself: no button is wired to them.
    static readonly string[] UnityMessages = { "Awake", "OnEnable", "Start", "FixedUpdate", "Update", "LateUpdate", "OnGUI",
        "OnDisable", "OnDestroy", "OnApplicationPause", "OnApplicationFocus", "OnApplicationQuit" };

    // A sample scene's canvas held a button for each of the sample's public actions: one named after each method.
    static void WireSampleButtons(Component sample)
    {
        var actions = sample.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
            .Where(m => m.ReturnType == typeof(void) && m.GetParameters().Length == 0 && !m.IsSpecialName && !UnityMessages.Contains(m.Name));
        foreach (var action in actions)
        {
            var button = new GameObject(action.Name).AddComponent<Button>();
            button.transform.SetParent(sample.transform);
            button.onClick.AddListener(() => action.Invoke(sample, null));
        }
    }
}
