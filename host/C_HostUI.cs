// The host's scene builder, UI part: the panel under the camera with its buttons, tasks bar, medicine chest and x-ray.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static partial class C_HostScene
{
    static C_MedicineChestContainer mc_ChestContainer;

    static T f_Button<T>(C_Enums.Button type, Transform parent, float x, float y, float size) where T : C_Button, new()
    {
        GameObject obj = f_Obj(type.ToString(), parent, x, y);
        f_Sprite(obj, type.ToString());
        f_Box(obj, size, size, "Button");
        T button = obj.AddComponent<T>();
        f_Set(button, "me_button", type);
        f_Set(button, "mh_objThis", obj);
        f_Set(button, "mh_objThisTransf", obj.transform);
        return button;
    }

    /// <summary>
    /// A panel shown at the UI origin (its children carry the layout) and hidden at its hide point.
    /// </summary>
    static T f_Element<T>(C_Enums.UIElement type, Transform panel, float hideX, float hideY) where T : C_UIElement, new()
    {
        GameObject obj = f_Obj(type.ToString(), panel, hideX, hideY);
        T elem = obj.AddComponent<T>();
        f_Set(elem, "mh_objThis", obj);
        f_Set(elem, "mh_objThisTransf", obj.transform);
        f_Set(elem, "me_hidePointTransf", f_Obj(type + "_Hide", panel, hideX, hideY).transform);
        f_Set(elem, "mmh_objThisColliders", new Collider2D[0]);
        f_Set(elem, "m_moveTime", 0.5f);
        f_Set(elem, "me_UIElement", type);
        return elem;
    }

    static Transform f_Edge(string name, Transform panel, TextAnchor anchor)
    {
        GameObject obj = f_Obj(name, panel);
        obj.AddComponent<C_BorderAuto>().me_position = anchor;
        return obj.transform;
    }

    static C_UIPanel f_BuildUI(Transform camera)
    {
        GameObject obj = f_Obj("UIPanel", camera, 0, 0, 1);
        C_UIPanel panel = obj.AddComponent<C_UIPanel>();
        Transform left = f_Edge("LeftEdge", obj.transform, TextAnchor.MiddleLeft);
        Transform right = f_Edge("RightEdge", obj.transform, TextAnchor.MiddleRight);
        C_ButtonWithFX play = f_Button<C_ButtonWithFX>(C_Enums.Button.Play, obj.transform, 0, -0.3f, 0.5f);
        f_Set(play, "m_ScaleAnimCurve", new AnimationCurve(new Keyframe(0, 0), new Keyframe(0.5f, 1), new Keyframe(1, 0)));
        C_ButtonWithFX cont = f_Button<C_ButtonWithFX>(C_Enums.Button.Continue, right, -0.3f, -0.75f, 0.3f);
        f_Set(cont, "m_ScaleAnimCurve", new AnimationCurve(new Keyframe(0, 0), new Keyframe(0.5f, 1), new Keyframe(1, 0)));
        f_Set(panel, "mmc_Buttons", new C_Button[] {
            play, f_Button<C_Button>(C_Enums.Button.Back, left, 0.25f, 0.8f, 0.3f), cont,
            f_Button<C_Button>(C_Enums.Button.Rate, right, -0.25f, 0.8f, 0.3f),
            f_Button<C_Button>(C_Enums.Button.Dradetec, right, -0.25f, -0.8f, 0.3f),
            f_Button<C_Button>(C_Enums.Button.Exit, left, 0.25f, 0.8f, 0.3f) });
        f_Set(panel, "mmc_UIElements", new C_UIElement[] { f_BuildTasksBar(obj.transform), f_BuildChest(obj.transform), f_BuildXRay(obj.transform) });
        return panel;
    }

    static C_TasksBar f_BuildTasksBar(Transform panel)
    {
        C_TasksBar bar = f_Element<C_TasksBar>(C_Enums.UIElement.TasksBar, panel, 0, 1.6f);
        Sprite[] icons = System.Enum.GetNames(typeof(C_Enums.Item)).Select(n => new Sprite(n)).ToArray();
        C_UITask[] tasks = new C_UITask[4];
        for (int i = 0; i < tasks.Length; i++)
        {
            GameObject obj = f_Obj("Task_" + i, bar.transform, -0.45f + i * 0.3f, 0.82f);
            tasks[i] = obj.AddComponent<C_UITask>();
            f_Set(tasks[i], "mh_objThis", obj);
            f_Set(tasks[i], "mh_objItemSprRend", f_Obj("Task_" + i + "_Icon", obj.transform).AddComponent<SpriteRenderer>());
            GameObject mask = f_Obj("Task_" + i + "_Fill", obj.transform);
            f_Sprite(mask, "TaskFill");
            f_Set(tasks[i], "mh_objTaskCompletedMaskTransf", mask.transform);
            GameObject check = f_Obj("Task_" + i + "_Check", obj.transform);
            f_Sprite(check, "Check");
            f_Set(tasks[i], "mh_objTaskCompleteCheckTransf", check.transform);
            f_Set(tasks[i], "mm_TaskSprite", icons);
            f_Set(tasks[i], "mh_objTaskDoneParticles", obj.AddComponent<ParticleSystem>());
            f_Set(tasks[i], "m_checkSpeed", 2f);
            f_Set(tasks[i], "m_fillSpeed", 1f);
        }
        f_Set(bar, "mmh_objTasks", tasks);
        return bar;
    }

    /// <summary>
    /// The chest on the left of the screen, four item slots; each item rests at its slot's origin.
    /// </summary>
    static C_MedicineChest f_BuildChest(Transform panel)
    {
        C_MedicineChest chest = f_Element<C_MedicineChest>(C_Enums.UIElement.MedicineChest, panel, -3.2f, 0);
        f_Set(chest, "mh_objCoverkSkeletonAnim", f_Skel(f_Obj("ChestCover", chest.transform, -1.1f, -0.05f, 0.1f)));
        GameObject contObj = f_Obj("MedicineChestContainer", chest.transform);
        mc_ChestContainer = contObj.AddComponent<C_MedicineChestContainer>();
        f_Set(mc_ChestContainer, "mh_objAudioSource", contObj.AddComponent<AudioSource>());
        f_Set(chest, "mc_MedicineChestContainer", mc_ChestContainer);
        Sprite[] chestItems = Enumerable.Range(0, 20).Select(i => new Sprite(((C_Enums.Item)i).ToString())).ToArray();
        Sprite[] pill = f_Sprites("Pill", 4), syringe = f_Sprites("Syringe", 3), napkins = f_Sprites("Napkins", 2);
        // Only the apple, the pear and the carrot are eaten bite by bite.
        Dictionary<string, Sprite[]> food = new[] { "Candy", "Apple", "Snail", "Pear", "Carrot", "Fly", "IceCream" }
            .ToDictionary(n => n, n => f_Sprites(n, n == "Apple" || n == "Pear" || n == "Carrot" ? 4 : 1));
        C_MedicineChestItem[] items = new C_MedicineChestItem[4];
        Collider2D[] colliders = new Collider2D[4];
        for (int i = 0; i < items.Length; i++)
        {
            GameObject slot = f_Obj("ChestSlot_" + i, contObj.transform, -1.35f + (i % 2) * 0.5f, 0.2f - (i / 2) * 0.55f);
            GameObject obj = f_Obj("ChestItem_" + i, slot.transform);
            items[i] = obj.AddComponent<C_MedicineChestItem>();
            colliders[i] = f_Box(obj, 0.4f, 0.4f, "ChestItem");
            GameObject mixture = f_Obj("ChestItem_" + i + "_Mixture", obj.transform);
            f_Skel(mixture);
            f_Sprite(f_Obj("ChestItem_" + i + "_MixtureDrop", mixture.transform), "MixtureDrop").color = new Color(1, 1, 1, 0);
            GameObject shampoo = f_Obj("ChestItem_" + i + "_Shampoo", obj.transform);
            f_Skel(shampoo);
            mixture.SetActive(false);
            shampoo.SetActive(false);
            f_Set(items[i], "mh_objThis", obj);
            f_Set(items[i], "mh_objThisTransf", obj.transform);
            f_Set(items[i], "mh_collider", colliders[i]);
            f_Set(items[i], "mh_objThisSprRend", f_Obj("ChestItem_" + i + "_Sprite", obj.transform).AddComponent<SpriteRenderer>());
            f_Set(items[i], "mmh_objAdditionalObjects", new[] { mixture, shampoo });
            f_Set(items[i], "mc_MedicineChestContainer", mc_ChestContainer);
            f_Set(items[i], "mm_ChestItems", chestItems);
            f_Set(items[i], "mm_Pill", pill);
            f_Set(items[i], "mm_Syringe", syringe);
            f_Set(items[i], "mm_Napkins", napkins);
            foreach (KeyValuePair<string, Sprite[]> pair in food) f_Set(items[i], "mm_" + pair.Key, pair.Value);
        }
        f_Set(mc_ChestContainer, "mmc_MedicineChestItem", items);
        f_Set(chest, "mmh_objThisColliders", colliders);
        return chest;
    }

    /// <summary>
    /// The x-ray panel: loose pieces on the left (layer 8, placed on the shared grid points), slots
    /// on the right (layer 9). Sets in the order the container indexes them: Fox, Spider, Owl, Rabbit.
    /// </summary>
    static C_XRay f_BuildXRay(Transform panel)
    {
        C_XRay xray = f_Element<C_XRay>(C_Enums.UIElement.XRay, panel, 0, -2.4f);
        f_Set(xray, "mh_objButtonSprRend", f_Sprite(f_Obj("XRayButton", xray.transform, 0, -0.85f), "XRayButton_0"));
        f_Set(xray, "mm_ButtonSpr", f_Sprites("XRayButton", 2));
        GameObject contObj = f_Obj("XRaySets", xray.transform);
        C_XRaySetsContainer cont = contObj.AddComponent<C_XRaySetsContainer>();
        f_Set(xray, "mc_XRaySetsContainer", cont);
        f_Set(cont, "m_RaycastMask_0", (LayerMask)(1 << 8));
        f_Set(cont, "m_RaycastMask_1", (LayerMask)(1 << 9));
        f_Set(cont, "mmh_objSparks", new[] { f_Particles("Sparks_0", contObj.transform), f_Particles("Sparks_1", contObj.transform) });
        f_Set(cont, "mmh_objCandiesParticles", Enumerable.Range(0, 3).Select(i => f_Particles("CandyParticles_" + i, contObj.transform)).ToArray());
        f_Set(cont, "mmh_objIceCreamParticles", Enumerable.Range(0, 2).Select(i => f_Particles("IceCreamParticles_" + i, contObj.transform)).ToArray());
        Transform[] hor = Enumerable.Range(0, 11).Select(i => f_Obj("PointH_" + i, xray.transform, -1.55f + i * 0.11f, 0).transform).ToArray();
        Transform[] vert = Enumerable.Range(0, 11).Select(i => f_Obj("PointV_" + i, xray.transform, 0, -0.7f + i * 0.12f).transform).ToArray();
        f_Set(cont, "mmc_XraySet", new[] {
            f_XRaySet("Fox", "Candy", 2, "Bone", 3, contObj.transform, hor, vert),
            f_XRaySet("Spider", "Candy", 3, "Leg", 8, contObj.transform, hor, vert),
            f_XRaySet("Owl", "Candy", 3, "Bone", 5, contObj.transform, hor, vert),
            f_XRaySet("Rabbit", "IceCream", 2, "Bone", 3, contObj.transform, hor, vert) });
        return xray;
    }

    /// <summary>
    /// Sweets are named Candy0.. / IceCream0.. (the last digit picks the particle slot); a bone and
    /// its slot share a name, as the drop check compares names.
    /// </summary>
    static C_XRaySet f_XRaySet(string animal, string sweet, int sweets, string bone, int bones, Transform parent, Transform[] hor, Transform[] vert)
    {
        GameObject obj = f_Obj("XRaySet_" + animal, parent);
        C_XRaySet set = obj.AddComponent<C_XRaySet>();
        List<Transform> items = new List<Transform>(), pieces = new List<Transform>();
        for (int i = 0; i < sweets + bones; i++)
        {
            string name = i < sweets ? sweet + i : bone + "_" + (i - sweets);
            GameObject holder = f_Obj(name + "_Holder", obj.transform);
            GameObject piece = f_Obj(name, holder.transform);
            f_Sprite(piece, i < sweets ? sweet : animal + "_" + name);
            piece.layer = 8;
            C_XRayDragObject drag = piece.AddComponent<C_XRayDragObject>();
            f_Set(drag, "mh_objThis", piece);
            f_Set(drag, "mh_objThisTransf", piece.transform);
            f_Set(drag, "mh_collider", f_Box(piece, 0.1f, 0.1f, i < sweets ? sweet : bone));
            items.Add(holder.transform);
            pieces.Add(piece.transform);
        }
        Collider2D[] slots = new Collider2D[bones];
        for (int j = 0; j < bones; j++)
        {
            GameObject slot = f_Obj(bone + "_" + j, obj.transform, 0.45f + (j % 4) * 0.35f, 0.35f - (j / 4) * 0.4f);
            f_Sprite(slot, animal + "_Slot_" + j);
            slot.layer = 9;
            slots[j] = f_Box(slot, 0.15f, 0.15f, bone);
        }
        f_Set(set, "mh_objThis", obj);
        f_Set(set, "mmh_objPointVert", vert);
        f_Set(set, "mmh_objPointHor", hor);
        f_Set(set, "mmh_objItems", items.ToArray());
        f_Set(set, "mmh_objItemChilds", pieces.ToArray());
        f_Set(set, "mh_objItemsBg", slots);
        return set;
    }
}
