/*
 * Builds the whole playable scene in code, then switches it on with one activation at the end.
 * Load builds everything under an inactive root, so no script starts before its fields are set.
 * The order is the camera, background and managers, then the prefabs, the three levels and a
 * rate-us level, then the spawner, the HUD, the win and fail screens, and the level select. Small
 * private helpers build each piece and return it. make creates, parents and positions an object,
 * and the other helpers add an image, a button, a collider or a themed pair on top of it. Several
 * of the names given here are the same names that Commands looks up with GameObject.Find.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// The host's scene load: builds in code what the scene file would hold (objects, components,
/// inspector values; blank placeholder art), the prefabs under an inactive holder, the
/// resources, then activates the root as Unity does at load.
/// </summary>
public static class SceneBuilder
{
    public static void Load()
    {
        GameObject root = new GameObject("Scene");
        // The root stays inactive until the end of Load, so scripts are not woken while their
        // inspector fields are still unset.
        root.SetActive(false);
        GameObject prefabs = make("Prefabs", root.transform, 0, 0);
        // The holder's own active flag stays off when the root activates, so prefab templates
        // never run themselves.
        prefabs.SetActive(false);

        GameObject camera = make("Main Camera", root.transform, 0, 0, typeof(Camera), typeof(MKCameraMinWidth));
        camera.tag = "MainCamera";
        camera.transform.localPosition = new Vector3(0, 0, -10);
        // The camera is set to show at least 3.2 world units across.
        camera.GetComponent<MKCameraMinWidth>().MinWidth = 3.2f;

        GameObject background = make("Background", root.transform, 0, 0, typeof(SpriteRenderer), typeof(FillSprite), typeof(ThemeBase));
        background.GetComponent<SpriteRenderer>().sprite = sprite("background", 1024, 1024);
        // The background gets two theme children, and only Theme01 starts active.
        themes(background.GetComponent<ThemeBase>());

        // The managers, one object each, named as their class.
        GameObject managers = make("Managers", root.transform, 0, 0);
        // Each manager sits on its own object named after its class, so a command such as "inspect
        // GameManager MEMBER" can find it by that name.
        foreach (Type type in new[] { typeof(GameManager), typeof(AnalyticsManager), typeof(AdsMediationManager), typeof(LevelManager), typeof(HUDManager), typeof(HUDRefs), typeof(NotificationsManager), typeof(InputManager), typeof(MenuManager), typeof(PoolManager), typeof(iAPManager), typeof(Mediator), typeof(MKAudioManager) })
        {
            make(type.Name, managers.transform, 0, 0, type);
        }
        MKAudioManagerSetting setting = ScriptableObject.CreateInstance<MKAudioManagerSetting>();
        setting.SoundVolume = 0.8f;
        setting.MusicVolume = 0.5f;
        // Two pickup sounds share the tag that the code names, so one of them plays at random.
        setting.Sounds = new[] { sound("starPickupA", "starPickup01"), sound("starPickupB", "starPickup01"), sound("endLevelStar", ""), sound("ballHitTrigger", ""), sound("CatSpike01", "") };
        setting.Musics = new[] { sound("Game", "") };
        // The includeInactive flag is needed here, because the whole tree is still inactive at
        // this point.
        managers.GetComponentInChildren<MKAudioManager>(true).Setting = setting;

        GameState gameState = make("GameState", root.transform, 0, 0, typeof(GameState)).GetComponent<GameState>();
        GameObject game = make("Game", root.transform, 0, 0);
        GameObject levelSelect = make("LevelSelect", root.transform, 0, 0);
        gameState.GameObjects.Add(game);
        gameState.LevelSelectObjects.Add(levelSelect);

        // Prefabs.
        GameObject ball = make("Ball", prefabs.transform, 0, 0, typeof(Ball), typeof(Rigidbody2D), typeof(Collider2D));
        ball.tag = ConstantsGame.Tags.k_Player;
        // The ball prefab's tag and layer are taken from ConstantsGame, as other scripts expect.
        ball.layer = LayerMask.NameToLayer(ConstantsGame.Layers.k_Ball);
        GameObject thingMark = make("ThingMark", prefabs.transform, 0, 0, typeof(SpriteRenderer), typeof(FallowObject));
        thingMark.GetComponent<SpriteRenderer>().sprite = sprite("thingMark", 32, 32);
        GameObject pickupParticle = make("StarPickupParticle", prefabs.transform, 0, 0, typeof(ParticleSystem));
        // The spike particle is registered under the path "Prefabs/BallSpikeParticle" and is not
        // assigned to any field.
        Resources.Add("Prefabs/BallSpikeParticle", make("BallSpikeParticle", prefabs.transform, 0, 0, typeof(ParticleSystem)));

        // The game: levels, the ball spawner and its tap area, the HUD, the win and fail screens.
        Levels levels = make("Levels", game.transform, 0, 0, typeof(Levels)).GetComponent<Levels>();
        levels.TimeToLevelFiled = 2;
        // The rate-us counter is set to 2.
        levels.RateUs.ShowRateUsCounter = 2;

        Level level1 = level("1", levels);
        level1.IsHelpLevel = true;
        // Level 1 has two stars, Star1 at (-1, 1) and Star2 at (1, -1).
        GameObject[] level1Stars = { star("Star1", level1, -1, 1), star("Star2", level1, 1, -1) };
        foreach (GameObject levelStar in level1Stars)
        {
            // Each star gets a Cookie child that uses the shared pickup particle. Its mark appears
            // 0.5 to 1 s later, 0.3 units below.
            Cookie cookie = make("Cookie", levelStar.transform, 0, 0, typeof(SpriteRenderer), typeof(Cookie)).GetComponent<Cookie>();
            cookie.PickupParticlePrefab = pickupParticle;
            cookie.ThingMark.ThingMarkPrefab = thingMark;
            cookie.ThingMark.DelayToSpawn.Min = 0.5f;
            cookie.ThingMark.DelayToSpawn.Max = 1;
            cookie.ThingMark.DeltaPos = new Vector3(0, -0.3f, 0);
        }
        // Star2 moves out of Finger2's area and back.
        TweenMove starMove = level1Stars[1].AddComponent<TweenMove>();
        // Star2's x goes from 1 to 3, which is past Finger2's PositionMax.x of 2. The move takes
        // one second, loops, and starts when the star is enabled.
        starMove.Position = new Vector3(3, -1, 0);
        starMove.Duration = 1;
        starMove.IsSetLoops = true;
        starMove.IsOnEnable = true;
        HelpLevel help1 = make("Help", level1.transform, 0, 0, typeof(HelpLevel)).GetComponent<HelpLevel>();
        // Finger1 appears after 0.5 s, needs no stars picked, and sits at (-1, 2). It scales in
        // over 0.3 s.
        TweenScale tweenScale = finger("Finger1", help1, 0.5f, 0, -1, 2, typeof(HelpStepTime), typeof(TweenScale)).GetComponent<TweenScale>();
        tweenScale.GetComponent<HelpStepTime>().Step01 = 0.5f;
        tweenScale.GetComponent<HelpStepTime>().Step02 = 0.5f;
        tweenScale.ScaleBegin.IsWork = true;
        tweenScale.ScaleEnd = 1;
        tweenScale.Duration = 0.3f;
        tweenScale.IsOnEnable = true;
        // Finger2 needs one star picked. It follows Star2 within the box from (0, -2) to (2, 0)
        // and fades in over 0.3 s.
        TweenFade tweenFade = finger("Finger2", help1, 0, 1, 1, 0, typeof(HelpStepPosition), typeof(TweenFade)).GetComponent<TweenFade>();
        HelpStepPosition stepPosition = tweenFade.GetComponent<HelpStepPosition>();
        stepPosition.Track = level1Stars[1].transform;
        stepPosition.PositionMin = new Vector3(0, -2, 0);
        stepPosition.PositionMax = new Vector3(2, 0, 0);
        stepPosition.TrackTap = true;
        tweenFade.FadeBegin.IsWork = true;
        tweenFade.FadeEnd = 1;
        tweenFade.Duration = 0.3f;
        tweenFade.IsOnEnable = true;
        // Finger3 sits at (0, -2) and turns toward Star2 within -45 to 45 degrees. It moves from
        // (0, -3) to (0, -2) every half second.
        TweenMove tweenMove = finger("Finger3", help1, 0, 0, 0, -2, typeof(HelpStepRotation), typeof(TweenMove)).GetComponent<TweenMove>();
        HelpStepRotation stepRotation = tweenMove.GetComponent<HelpStepRotation>();
        stepRotation.Track = level1Stars[1].transform;
        stepRotation.Rotation.Min = -45;
        stepRotation.Rotation.Max = 45;
        stepRotation.TrackTap = true;
        tweenMove.TweenMoveBegin.IsWork = true;
        tweenMove.TweenMoveBegin.Position = new Vector3(0, -3, 0);
        tweenMove.Position = new Vector3(0, -2, 0);
        tweenMove.Duration = 0.5f;
        tweenMove.IsSetLoops = true;
        tweenMove.IsOnEnable = true;

        Level level2 = level("2", levels);
        level2.Theme = ThemeBase.TYPE.THEME_02;
        // Level 2 fails after 1 s instead of the Levels default of 2, and uses the second theme.
        level2.LevelSettings.TimeToLevelFiled = 1;
        // Level 2 has two ball spawn settings, one with mass 2 and one with the material "Bouncy".
        // The show command prints a ball's mass and material name.
        level2.LevelSettings.BallSpawnSettings.Add(new Level.BallSpawnSetting { Mass = 2 });
        level2.LevelSettings.BallSpawnSettings.Add(new Level.BallSpawnSetting { PhysicsMaterial2D = new PhysicsMaterial2D { name = "Bouncy" } });
        star("Star", level2, 0, -3);
        themes(make("Ground", level2.transform, 0, -4, typeof(ThemeBase)).GetComponent<ThemeBase>());
        // There are two spikes, one with a trigger collider and one with a solid collider, so
        // touch takes both of its branches.
        collider(make("SpikeTrigger", level2.transform, -2, 0, typeof(Spike)), true);
        collider(make("SpikeSolid", level2.transform, 2, 0, typeof(Spike)), false);
        Laser laser = make("Laser", level2.transform, 0, 1, typeof(Laser)).GetComponent<Laser>();
        laser.IsEnabled = true;
        // The laser is on for 1.5 s and off for 1 s. Its ray has a trigger collider.
        laser.TimeEnabled = 1.5f;
        laser.TimeDisable = 1;
        laser.Ray = make("LaserRay", laser.transform, 0, 0, typeof(LaserRay)).GetComponent<LaserRay>();
        laser.Ray.Collider2D = collider(laser.Ray.gameObject, true);
        Teleport teleportIn = make("TeleportIn", level2.transform, -1, 2, typeof(Teleport)).GetComponent<Teleport>();
        Teleport teleportOut = make("TeleportOut", level2.transform, 1, -2, typeof(Teleport)).GetComponent<Teleport>();
        // TeleportIn leads to TeleportOut in one direction only, with a velocity factor of 1.5.
        teleportIn.NextTeleport = teleportOut;
        teleportIn.TeleportVelocityKof = 1.5f;
        // A z rotation of -90 is read back by eulerAngles as 270, so show prints "rotation
        // 270.00".
        teleportOut.transform.rotation = Quaternion.Euler(0, 0, -90);
        Teleport teleportLeft = make("TeleportLeft", level2.transform, -2, -1, typeof(Teleport)).GetComponent<Teleport>();
        Teleport teleportRight = make("TeleportRight", level2.transform, 2, -1, typeof(Teleport)).GetComponent<Teleport>();
        teleportLeft.NextTeleport = teleportRight;
        // The left and right teleports point to each other, both with a velocity factor of 1.
        teleportRight.NextTeleport = teleportLeft;
        teleportLeft.TeleportVelocityKof = 1;
        teleportRight.TeleportVelocityKof = 1;
        foreach (Teleport teleport in new[] { teleportIn, teleportOut, teleportLeft, teleportRight })
        {
            // All four teleports use trigger colliders.
            collider(teleport.gameObject, true);
        }
        collider(make("Spring", level2.transform, 0, -1, typeof(TriggerSpring)), true).GetComponent<TriggerSpring>().velocity = 8;
        Trigger trigger = collider(make("Trigger", level2.transform, -1, -2, typeof(Trigger)), true).GetComponent<Trigger>();
        // The wall has a solid collider, and the trigger hides it. The same trigger sets gravity
        // to (0, -4).
        trigger.GameObjectsToHide.Add(collider(make("Wall", level2.transform, -1, -3), false).gameObject);
        trigger.GravitySet.IsWork = true;
        trigger.GravitySet.Gravity = new Vector2(0, -4);
        GravityScaler gravityScaler = collider(make("Box", level2.transform, 2, 3, typeof(Rigidbody2D), typeof(GravityScaler)), false).GetComponent<GravityScaler>();
        gravityScaler.EnableOnCollision = true;
        // The box starts with gravity off and turns it on when it collides. The crate's
        // GravityWorker is also set to enable on collision.
        gravityScaler.IsGravityEnabled = false;
        collider(make("Crate", level2.transform, -2, 3, typeof(Rigidbody2D), typeof(GravityWorker)), false).GetComponent<GravityWorker>().EnableOnCollision = true;
        RandomSprite randomSprite = make("Decoration", level2.transform, 0, 4, typeof(SpriteRenderer), typeof(RandomSprite)).GetComponent<RandomSprite>();
        // The decoration picks from three sprites and animates with a delay of 1 to 2 s.
        randomSprite.Sprites.AddRange(new[] { sprite("flower", 64, 64), sprite("leaf", 64, 64), sprite("stone", 64, 64) });
        randomSprite.Animation.IsWork = true;
        randomSprite.Animation.Delay.Min = 1;
        randomSprite.Animation.Delay.Max = 2;

        Level level3 = level("3", levels);
        // Level 3 gives three stars for two balls.
        level3.CountBallsFor3Stars = 2;
        star("Star", level3, 0, -2);
        HelpLevel help3 = make("Help", level3.transform, 0, 0, typeof(HelpLevel)).GetComponent<HelpLevel>();
        finger("Finger", help3, 0.5f, 0, 0, 1, typeof(HelpStepTime)).GetComponent<HelpStepTime>().Step01 = 1;
        // Level 3's help object is switched off, apart from the level's own inactive state.
        help3.gameObject.SetActive(false);

        Level rateUs = level("RateUs", levels);
        rateUs.IsRateUsLevel = true;
        EndLevel endLevel = rateUs.gameObject.AddComponent<EndLevel>();
        // Both rate-us buttons call EndLevelRateUs, with true for Yes and false for No.
        button("Yes", rateUs.transform, -1, 0, endLevel, nameof(EndLevel.EndLevelRateUs), true);
        button("No", rateUs.transform, 1, 0, endLevel, nameof(EndLevel.EndLevelRateUs), false);
        // Only levels 1 to 3 are in the list. The rate-us level is held separately in
        // RateUs.RateUsLevel.
        levels.LevelsList.AddRange(new[] { level1, level2, level3 });
        levels.CurrentLevel = level1;
        levels.RateUs.RateUsLevel = rateUs.gameObject;

        BallInstantiator ballInstantiator = make("BallInstantiator", game.transform, 0, 0, typeof(BallInstantiator)).GetComponent<BallInstantiator>();
        ballInstantiator.BallPrefab = ball;
        ballInstantiator.Levels = levels;
        ballInstantiator.UpZone.UpZone = make("UpZone", ballInstantiator.transform, 0, 4, typeof(RectTransform)).GetComponent<RectTransform>();
        // The spawner's up zone is at y 4, with its lower edge marker at y 3.
        ballInstantiator.UpZone.UpZoneDown = make("UpZoneDown", ballInstantiator.transform, 0, 3, typeof(RectTransform)).GetComponent<RectTransform>();
        // "TapArea" is the name that Commands' tap presses. The tap sets the mouse position first.
        Button tapArea = button("TapArea", game.transform, 0, 0, ballInstantiator, nameof(BallInstantiator.OnMouseClick));
        // The tap area is 1080 by 1920 units in size.
        tapArea.GetComponent<RectTransform>().sizeDelta = new Vector2(1080, 1920);

        GameObject hud = make("HUD", game.transform, 0, 0, typeof(RectTransform), typeof(Canvas), typeof(CanvasCameraSetter));
        // HUD objects are parented under this canvas.
        managers.GetComponentInChildren<HUDRefs>(true).HUDParent = hud.transform;
        levels.LevelNumberText = make("LevelNumber", hud.transform, 0, 5, typeof(RectTransform), typeof(TextMeshProUGUI)).GetComponent<TextMeshProUGUI>();
        for (int i = 0; i < 3; i++)
        {
            // The three lives sit at x -2.5, -2.0 and -1.5, at y 5.3.
            ballInstantiator.Lives.Add(image("Life" + (i + 1), hud.transform, -2.5f + i * 0.5f, 5.3f, "life").gameObject);
        }
        StarsPanel starsPanel = make("StarsPanel", hud.transform, 0, 4.5f, typeof(RectTransform), typeof(StarsPanel)).GetComponent<StarsPanel>();
        starsPanel.Levels = levels;
        starsPanel.MoveDuration = 0.5f;
        starsPanel.ProgressBarUI = make("ProgressBar", starsPanel.transform, 0, 0, typeof(RectTransform), typeof(ProgressBarUIBase)).GetComponent<ProgressBarUIBase>();
        starsPanel.ProgressBarUI.GetComponent<RectTransform>().sizeDelta = new Vector2(600, 40);
        starsPanel.ProgressBarUI.Progress = image("Progress", starsPanel.ProgressBarUI.transform, 0, 0, "progress").GetComponent<RectTransform>();
        starsPanel.ProgressBarUI.Animation.UseVelocity = true;
        // The progress bar is 600 by 40 and fills by velocity, at a rate of 2.
        starsPanel.ProgressBarUI.Animation.Velocity = 2;
        StarLevelProgress[] markers = new StarLevelProgress[3];
        for (int i = 0; i < 3; i++)
        {
            // The three markers sit at x -2, 0 and 2, at half scale. Each marker holds a 1-star, a
            // 2-star and a 3-star group.
            markers[i] = make("Marker" + (i + 1), starsPanel.transform, -2 + i * 2, 0, typeof(RectTransform), typeof(Canvas), typeof(StarLevelProgress)).GetComponent<StarLevelProgress>();
            markers[i].transform.localScale = new Vector3(0.5f, 0.5f, 1);
            markers[i].Star01 = starGroup("Star01", markers[i].transform, 1);
            markers[i].Star02 = starGroup("Star02", markers[i].transform, 2);
            markers[i].Star03 = starGroup("Star03", markers[i].transform, 3);
        }
        starsPanel.StarLevelProgress01 = markers[0];
        starsPanel.StarLevelProgress02 = markers[1];
        starsPanel.StarLevelProgress03 = markers[2];
        starsPanel.CatIcon = image("CatIcon", starsPanel.transform, -3, 0, "cat").transform;
        starsPanel.CatIcon.gameObject.AddComponent<SaveOriginPosition>();
        RestartLevelButton restart = scriptButton<RestartLevelButton>("Restart", hud.transform, 2.5f, 5.3f, nameof(RestartLevelButton.DownRestartLevel));
        HintButton hint = scriptButton<HintButton>("Hint", hud.transform, 2, 5.3f, nameof(HintButton.DownHint));
        SkipLevelButton skip = scriptButton<SkipLevelButton>("Skip", hud.transform, 1.5f, 5.3f, nameof(SkipLevelButton.DownSkip));
        // The rate-us level hides the tap area and the restart, hint and skip buttons.
        levels.RateUs.HideGOs.AddRange(new[] { tapArea.gameObject, restart.gameObject, hint.gameObject, skip.gameObject });
        scriptButton<GotoLevelsSelect>("Menu", hud.transform, 1, 5.3f, nameof(GotoLevelsSelect.Down));
        audioButton<ButtonMusic>("Music", hud.transform, -1, -5.3f, "music");
        audioButton<ButtonSound>("Sound", hud.transform, 1, -5.3f, "sound");
        image("HelpUI", hud.transform, 0, 0, "helpOverlay").gameObject.AddComponent<HelpUI>();

        GameObject win = make("Win", game.transform, 0, 0, typeof(RectTransform), typeof(Canvas), typeof(CanvasCameraSetter));
        // The win screen starts inactive and is reached through Levels.Canvases.LevelWin.
        win.SetActive(false);
        CanvasGameWin canvasGameWin = win.AddComponent<CanvasGameWin>();
        canvasGameWin.Levels = levels;
        canvasGameWin.StarsPanel = starsPanel;
        canvasGameWin.Animation.TimeStarShow = 0.5f;
        canvasGameWin.Animation.DelayFirstStar = 0.2f;
        canvasGameWin.Animation.DelayPerStar = 0.2f;
        for (int i = 0; i < 3; i++)
        {
            // The win stars sit at x -1.5, 0 and 1.5. The middle star is raised to y 1.5.
            canvasGameWin.Stars.Add(image("WinStar" + (i + 1), win.transform, -1.5f + i * 1.5f, i == 1 ? 1.5f : 1, "starSlot"));
        }
        button("Next", win.transform, 1, -2, levels, nameof(Levels.NextLevel));
        canvasGameWin.TryAgainButton = button("TryAgain", win.transform, -1, -2, levels, nameof(Levels.TryAgainLevel)).gameObject;
        levels.Canvases.LevelWin = win;

        GameObject failed = make("Failed", game.transform, 0, 0, typeof(RectTransform), typeof(Canvas), typeof(CanvasCameraSetter));
        failed.SetActive(false);
        failed.AddComponent<CanvasGameFailed>();
        button("FailedTryAgain", failed.transform, -1, -2, levels, nameof(Levels.TryAgainLevel));
        scriptButton<GotoLevelsSelect>("FailedMenu", failed.transform, 1, -2, nameof(GotoLevelsSelect.Down));
        // The fail screen offers try again and the menu, and starts inactive.
        levels.Canvases.LevelFailed = failed;

        // The level select and its item prefab.
        LevelSelectContent content = make("Content", levelSelect.transform, 0, 0, typeof(RectTransform), typeof(LevelSelectContent)).GetComponent<LevelSelectContent>();
        content.GetComponent<RectTransform>().sizeDelta = new Vector2(1080, 0);
        content.LevelsPrefab = levels;
        content.IndentBegin = 150;
        content.IndentItemBetween = 300;
        content.IndentEnd = 150;
        // Level select items are laid out two to a row, with 150 at each end and 300 between
        // items.
        content.CountItemsInRow = 2;
        // The item template lives under the inactive prefab holder.
        LevelSelectButton item = make("LevelItem", prefabs.transform, 0, 0, typeof(RectTransform), typeof(Image), typeof(LevelSelectButton)).GetComponent<LevelSelectButton>();
        button(item.gameObject, item, nameof(LevelSelectButton.DownLevelSelect));
        item.BaseOpenImage = sprite("levelOpen", 200, 200);
        item.BaseLockImage = sprite("levelLocked", 200, 200);
        item.StarNormal = sprite("star", 40, 40);
        item.StarGray = sprite("starGray", 40, 40);
        item.LevelText = make("LevelText", item.transform, 0, 0, typeof(RectTransform), typeof(TextMeshProUGUI)).GetComponent<TextMeshProUGUI>();
        item.LockImage = image("Lock", item.transform, 0, 0, "lock").gameObject;
        item.StarArea = make("StarArea", item.transform, 0, -0.5f, typeof(RectTransform));
        for (int i = 0; i < 3; i++)
        {
            // The item's star icons sit at x -0.4, 0 and 0.4.
            item.Stars.Add(image("Icon" + (i + 1), item.StarArea.transform, -0.4f + i * 0.4f, 0, "starGray"));
        }
        content.LevelSelectItemPrefab = item.gameObject;

        // A single activation wakes the whole tree except the parts marked inactive.
        root.SetActive(true);
    }

    private static GameObject make(string i_Name, Transform i_Parent, float i_X, float i_Y, params Type[] i_Components)
    {
        // RectTransform is passed to the constructor and skipped in the loop, so it is never added
        // twice. Other types are added in the order given.
        GameObject gameObject = new GameObject(i_Name, Array.IndexOf(i_Components, typeof(RectTransform)) >= 0 ? new[] { typeof(RectTransform) } : Type.EmptyTypes);
        // The object is parented before its position is set, so the coordinates are relative to
        // the parent, with z set to 0.
        gameObject.transform.SetParent(i_Parent);
        gameObject.transform.localPosition = new Vector3(i_X, i_Y, 0);
        foreach (Type type in i_Components)
        {
            if (type != typeof(RectTransform))
            {
                gameObject.AddComponent(type);
            }
        }
        return gameObject;
    }

    private static Sprite sprite(string i_Name, float i_Width, float i_Height)
    {
        // The sprite has only a name and a pixel size, with no texture.
        return new Sprite { name = i_Name, rect = new Rect { width = i_Width, height = i_Height } };
    }

    private static MKAudioManagerSetting.SoundData sound(string i_Name, string i_Tag)
    {
        // Each clip is named after its sound.
        return new MKAudioManagerSetting.SoundData { Name = i_Name, Tag = i_Tag, Clip = new AudioClip { name = i_Name } };
    }

    private static Collider2D collider(GameObject i_Object, bool i_IsTrigger)
    {
        Collider2D collider = i_Object.AddComponent<Collider2D>();
        // The flag decides which branch touch takes for this object.
        collider.isTrigger = i_IsTrigger;
        return collider;
    }

    private static Image image(string i_Name, Transform i_Parent, float i_X, float i_Y, string i_Sprite)
    {
        Image image = make(i_Name, i_Parent, i_X, i_Y, typeof(RectTransform), typeof(Image)).GetComponent<Image>();
        // The named placeholder sprite is always 100 by 100.
        image.sprite = sprite(i_Sprite, 100, 100);
        return image;
    }

    private static Button button(string i_Name, Transform i_Parent, float i_X, float i_Y, UnityEngine.Object i_Target, string i_Method, object i_Argument = null)
    {
        // Every named button also gets an Image with the "button" sprite.
        return button(image(i_Name, i_Parent, i_X, i_Y, "button").gameObject, i_Target, i_Method, i_Argument);
    }

    private static Button button(GameObject i_Object, UnityEngine.Object i_Target, string i_Method, object i_Argument = null)
    {
        Button added = i_Object.AddComponent<Button>();
        // With a null target, no call is added. scriptButton relies on this and adds the call once
        // its script exists.
        if (i_Target != null)
        {
            added.onClick.AddCall(i_Target, i_Method, i_Argument);
        }
        return added;
    }

    /// <summary>
    /// A button whose click calls a script of its own.
    /// </summary>
    private static T scriptButton<T>(string i_Name, Transform i_Parent, float i_X, float i_Y, string i_Method) where T : MonoBehaviour
    {
        Button scriptedButton = button(i_Name, i_Parent, i_X, i_Y, null, null);
        T script = scriptedButton.gameObject.AddComponent<T>();
        scriptedButton.onClick.AddCall(script, i_Method);
        return script;
    }

    private static void audioButton<T>(string i_Name, Transform i_Parent, float i_X, float i_Y, string i_Sprite) where T : ButtonAudioBase
    {
        // Every audio button calls its script's "Down" method.
        T audioButton = scriptButton<T>(i_Name, i_Parent, i_X, i_Y, "Down");
        audioButton.Image = audioButton.GetComponent<Image>();
        audioButton.NormalImage = sprite(i_Sprite + "On", 100, 100);
        audioButton.MuteImage = sprite(i_Sprite + "Off", 80, 80);
    }

    private static void themes(ThemeBase i_Theme)
    {
        i_Theme.Theme01 = make("Theme01", i_Theme.transform, 0, 0);
        i_Theme.Theme02 = make("Theme02", i_Theme.transform, 0, 0);
        i_Theme.Theme02.SetActive(false);
    }

    /// <summary>
    /// Levels are authored inactive: Levels plays clones of them.
    /// </summary>
    private static Level level(string i_Name, Levels i_Levels)
    {
        // Levels are created inactive, under the Levels object.
        GameObject level = make(i_Name, i_Levels.transform, 0, 0, typeof(Level));
        level.SetActive(false);
        return level.GetComponent<Level>();
    }

    private static GameObject star(string i_Name, Level i_Level, float i_X, float i_Y)
    {
        GameObject star = make(i_Name, i_Level.transform, i_X, i_Y, typeof(SpriteRenderer), typeof(StarCollider), typeof(Star));
        star.tag = ConstantsGame.Tags.k_Star;
        star.GetComponent<SpriteRenderer>().sprite = sprite("star", 64, 64);
        // Stars use a trigger collider, so touching a star takes the trigger branch.
        collider(star, true);
        return star;
    }

    private static GameObject finger(string i_Name, HelpLevel i_Help, float i_Delay, int i_StarPickups, float i_X, float i_Y, params Type[] i_Components)
    {
        GameObject finger = make(i_Name, i_Help.transform, i_X, i_Y, typeof(SpriteRenderer), typeof(Animator), typeof(HelpFinger));
        finger.GetComponent<SpriteRenderer>().sprite = sprite("finger", 64, 64);
        finger.GetComponent<HelpFinger>().Animator = finger.GetComponent<Animator>();
        foreach (Type type in i_Components)
        {
            finger.AddComponent(type);
        }
        // One of the added component types has to be a HelpStepBase, because the first one found
        // is linked to the finger.
        finger.GetComponent<HelpStepBase>().HelpFinger = finger.GetComponent<HelpFinger>();
        // Steps are appended in call order, each with its delay and the number of star pickups
        // needed.
        i_Help.HelpSteps.Add(new HelpLevel.HelpStep { GameObject = finger, DelayToShow = i_Delay, StarPickupCountToShow = i_StarPickups });
        return finger;
    }

    /// <summary>
    /// A marker's 1-, 2- or 3-star variant: three stars, lit up to its count, each put back to its
    /// pose and scale at a level start after the win screen flew it.
    /// </summary>
    private static GameObject starGroup(string i_Name, Transform i_Parent, int i_Lit)
    {
        GameObject group = make(i_Name, i_Parent, 0, 0, typeof(RectTransform));
        for (int i = 0; i < 3; i++)
        {
            // The lit stars come first. For example, i_Lit 2 makes Icon1 and Icon2 "star" and
            // Icon3 "starGray", at x -0.3, 0 and 0.3.
            Image star = image("Icon" + (i + 1), group.transform, -0.3f + i * 0.3f, 0, i < i_Lit ? "star" : "starGray");
            star.gameObject.AddComponent<SaveOriginPosition>().SaveScale = true;
        }
        return group;
    }
}
