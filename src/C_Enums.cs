/// <summary>
/// The game's enums. The numbers matter: they are read as ints (table indexes, saved values).
/// </summary>
public class C_Enums
{
    public enum Animal { Fox = 0, Bat = 1, Hedgehog = 2, Mole = 3, Owl = 4, Rabbit = 5, Spider = 6, Null = 7 }

    public enum Item
    {
        Napkins = 0, Thermometer = 1, Mixture = 2, NasalDrops = 3, Water = 4, Bandage = 5, Tonometer = 6,
        Pillow = 7, Compress = 8, Stethoscope = 9, Cotton = 10, Syringe = 11, Needle = 12, Suncream = 13,
        Comb = 14, Shampoo = 15, Salve = 16, Tweezers = 17, Patch = 18, XRay = 19, Apple = 20, Candy = 21,
        Pear = 22, Carrot = 23, Fly = 24, Snail = 25, IceCream = 26
    }

    /// <summary>
    /// Office steps in visit order; a step moves on by +1.
    /// </summary>
    public enum OfficeStage
    {
        None, Intro, ShowStory, HideStory, MoveCameraIn, ShowTasks, XRayStart, XRayEnd, CameraOne,
        Treatment, HideTasks, MoveCameraOut, WearCloth, Ending, GoNext
    }

    public enum MissionType { Doctor = 0 }

    public enum SceneType { MainMenu, WaitingRoom, Office, Bye }

    public enum SubSceneType { }

    public enum Button { Play, Back, Continue, Rate, Dradetec, Exit }

    public enum UIElement { TasksBar, MedicineChest, XRay }

    public enum Direction { up, down, left, right }

    public enum SwipeDirection { Zero, Up, Down, Left, Right }
}
