// The screen prefabs that the Main scene's UIRootController referenced, with the values their prefabs held that the
// stand-in's blank placeholders cannot give: the database's tab order, its tabs' icons and its zones' two columns, the
// social view's tab icons, the space terminal's text, the about-us carousel of our games, the space HUD's one filter object,
// the mission list's tabs and order of new missions, and its items' animator controller (the trigger that plays an item's completion).
// The splashes' texts, the main menu's labels and the mode screen's button names come with them.
// Everything else on them stays a blank placeholder.
using System;
using System.Reflection;
using SolvoVik.Utilities;
using SolvoVik.Utilities.ObjectPools;
using UnityEngine;
using UnityEngine.UI;

public static class ScreenPrefabs
{
    private static readonly string[] ourGames = { "CastleRider", "HyperSquare", "Earthworm" };

    /// <summary>
    /// Builds the prefabs under an inactive holder (prefabs sit outside the running scene) and hands them to the scene.
    /// </summary>
    public static void Build(UIRootController uiRoot)
    {
        Transform holder = new GameObject("ScreenPrefabs").transform;
        holder.gameObject.SetActive(false);

        uiRoot.databasePrefab = DatabasePrefab(holder);
        uiRoot.missionDialogPrefab = MissionDialogPrefab(holder);
        uiRoot.aboutUsPrefab = AboutUsPrefab(holder);
        uiRoot.spaceHUDPrefab = SpaceHUDPrefab(holder);
        uiRoot.spaceTermianlPrefab = Child(holder, "UISpaceTerminal");
        Child(uiRoot.spaceTermianlPrefab.transform, "Text").AddComponent<Text>();

        MenuPrefabs(uiRoot, holder);

        UISocialView socialView = SRResources.Prefabs.UISocial.Load().AddComponent<UISocialView>();
        socialView.tabPrefab = TabPrefab<EnumUISocialTab>(holder, "UISocialTab", (tab, icons) => tab.AddComponent<UISocialTabBase>().icons = icons);
    }

    /// <summary>
    /// A prefab's label: the text of its key, in the language of the moment it is shown.
    /// </summary>
    public class LocalizedLabel : MonoBehaviour
    {
        public string locKey;

        void OnEnable()
        {
            GetComponent<Text>().SetLocalText(locKey);
        }
    }

    /// <summary>
    /// The mode screen's button, named after the mode it is given.
    /// </summary>
    public class ModeButtonName : MonoBehaviour
    {
        void Start()
        {
            name = "Mode_" + (EnumDifficultyMode)GetComponent<UIModeBtnBase>().mode;
        }
    }

    // The splashes' texts, the main menu's labels and the mode screen's buttons.
    private static void MenuPrefabs(UIRootController uiRoot, Transform holder)
    {
        GameObject healthWarning = Child(holder, "UIHealthWarning");
        healthWarning.AddComponent<UIHealthWarningController>();
        Label(healthWarning.transform, "text", "UIHealthWarning_Text");
        typeof(UIRootController).GetField("_uiHealthWarningControllerPrefab", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(uiRoot, healthWarning);
        Label(SRResources.Prefabs.UIHeadphones.Load().transform, "text", "UIHeadphones_Text");

        MainMenuController menu = SRResources.Prefabs.UIMainMenu.Load().AddComponent<MainMenuController>();
        menu.playText = Label(menu.transform, "playText", "UIMainMenu_Play");
        menu.continueText = Label(menu.transform, "continueText", "UIMainMenu_Continue");
        menu.restartBtn = Label(menu.transform, "restartBtn", "UIMainMenu_Restart");
        menu.restartBtn.AddComponent<Button>();
        menu.talkBtn = Label(menu.transform, "talkBtn", "UIMainMenu_Talk");
        menu.talkBtn.AddComponent<Button>();

        UIModeController mode = SRResources.Prefabs.UIMode.Load().AddComponent<UIModeController>();
        mode.btnPrefab = Child(holder, "UIModeBtn");
        mode.btnPrefab.AddComponent<UIModeBtnBase>();
        mode.btnPrefab.AddComponent<ModeButtonName>();
    }

    private static GameObject Label(Transform parent, string name, string locKey)
    {
        GameObject label = Child(parent, name);
        label.AddComponent<Text>();
        label.AddComponent<LocalizedLabel>().locKey = locKey;
        return label;
    }

    private static GameObject DatabasePrefab(Transform holder)
    {
        GameObject database = Child(holder, "UIDatabase");
        UIDatabaseController controller = database.AddComponent<UIDatabaseController>();
        controller.tabOrders = (EnumStarGroup[])Enum.GetValues(typeof(EnumStarGroup));
        controller.tabPrefab = TabPrefab<EnumStarGroup>(holder, "UIDatabaseTab", (tab, icons) => tab.AddComponent<UIDatabaseTabBase>().icons = icons);

        GameObject zone = Child(holder, "UIDatabaseZone");
        zone.AddComponent<UIDatabaseZoneBase>().gridColumns = new[] { Child(zone.transform, "column0").transform, Child(zone.transform, "column1").transform };
        controller.zonePrefab = zone;
        return database;
    }

    // The list brings in new missions tab by tab in the tabs' order; its items come from the item pool's prefab.
    private static GameObject MissionDialogPrefab(Transform holder)
    {
        GameObject dialog = Child(holder, "UIMissionDialog");
        dialog.AddComponent<Animator>();
        UIMissionDialogController controller = dialog.AddComponent<UIMissionDialogController>();
        controller.setMissionTabs = new[] { EnumStarGroup.Main, EnumStarGroup.Sub, EnumStarGroup.Iap };
        controller.addMissionOrder = new[] { EnumStarGroup.Main, EnumStarGroup.Sub, EnumStarGroup.Iap };
        controller.missionTabPrefab = TabPrefab<EnumStarGroup>(holder, "UIMissionTab", (tab, icons) => tab.AddComponent<UIMissionTabBase>().icons = icons);

        GameObject item = Child(holder, "UIMissionItem");
        item.AddComponent<Button>();
        item.AddComponent<CanvasGroup>();
        var itemController = new RuntimeAnimatorController();
        itemController.triggerStates["Enter"] = "UIMissionListItemComplete";
        item.AddComponent<Animator>().runtimeAnimatorController = itemController;
        item.AddComponent<UIMissionItemBase>();
        controller.itemPool = Child(dialog.transform, "itemPool").AddComponent<ObjectPool>();
        controller.itemPool.prefab = item;
        return dialog;
    }

    // The filter's toggle is the filter button that the HUD's entry brings in.
    private static GameObject SpaceHUDPrefab(Transform holder)
    {
        GameObject hud = Child(holder, "spaceHUDPrefab");
        hud.AddComponent<AudioSource>();
        hud.AddComponent<HUDGlitch>();
        hud.AddComponent<HUDRed>();
        UIHUDController controller = hud.AddComponent<UIHUDController>();
        controller.filterCtrl = Child(hud.transform, "filterCtrl").AddComponent<UIFilterController>();
        hud.AddComponent<UISpaceHUDEntry>().buttonFilter = controller.filterCtrl.gameObject;
        return hud;
    }

    // A tab whose icons, one a value of the enum and named after it, tell which tab it is.
    private static GameObject TabPrefab<T>(Transform holder, string name, Action<GameObject, GameObject[]> addTabBase)
    {
        GameObject tab = Child(holder, name);
        tab.AddComponent<Animator>();
        string[] names = Enum.GetNames(typeof(T));
        var icons = new GameObject[names.Length];
        for (int i = 0; i < names.Length; i++)
        {
            icons[i] = Child(tab.transform, "Tab_" + names[i]);
        }
        addTabBase(tab, icons);
        return tab;
    }

    private static GameObject AboutUsPrefab(Transform holder)
    {
        GameObject aboutUs = Child(holder, "UIAboutUs");
        aboutUs.AddComponent<Animator>();
        UIAboutUsController controller = aboutUs.AddComponent<UIAboutUsController>();
        controller.gridTrans = Child(aboutUs.transform, "gridTrans").transform;
        controller.ourgameBtns = new GameObject[ourGames.Length];
        controller.ourgameLinks = new string[ourGames.Length];
        for (int i = 0; i < ourGames.Length; i++)
        {
            controller.ourgameBtns[i] = Child(controller.gridTrans, "OurGame_" + ourGames[i]);
            controller.ourgameLinks[i] = ConstValue.WEB_LINK + "games/" + ourGames[i].ToLowerInvariant();
        }
        return aboutUs;
    }

    private static GameObject Child(Transform parent, string name)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent, false);
        return go;
    }
}
