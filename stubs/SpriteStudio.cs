// Stand-in for the SpriteStudio player plug-in (Script_SpriteStudio_Root, Script_SpriteStudio_ManagerDraw,
// Library_SpriteStudio.Miscellaneousness.Asset.PrefabInstantiateChild). The root keeps the animation
// index and play count last asked for.
using UnityEngine;

public class Script_SpriteStudio_ManagerDraw : MonoBehaviour
{
}

public class Script_SpriteStudio_Root : MonoBehaviour
{
    public enum PlayStyle
    {
        NO_CHANGE,
    }

    public GameObject InstanceGameObjectControl;
    public Script_SpriteStudio_ManagerDraw InstanceManagerDraw;
    [System.NonSerialized] public int animationIndex = -1;
    [System.NonSerialized] public int playCount;

    public bool AnimationPlay(int No, int CountPlay, int StartFrame, float RateTime)
    {
        animationIndex = No;
        playCount = CountPlay;
        return true;
    }

    public bool AnimationPlay(int No, int CountPlay, int StartFrame, float RateTime, PlayStyle KindStylePlay,
                              string LabelStart, int FrameOffsetStart, string LabelEnd, int FrameOffsetEnd)
    {
        return AnimationPlay(No, CountPlay, StartFrame, RateTime);
    }
}

public static class Library_SpriteStudio
{
    public static class Miscellaneousness
    {
        public static class Asset
        {
            // Instantiates the prefab as a child of the given object and returns it.
            public static GameObject PrefabInstantiateChild(GameObject InstanceGameObjectParent, GameObject InstancePrefab,
                                                            GameObject InstanceGameObjectOld, bool FlagInstanceUnderControlRenew)
            {
                if (InstancePrefab == null) return null;
                GameObject instance = Object.Instantiate(InstancePrefab);
                instance.transform.parent = InstanceGameObjectParent.transform;
                instance.transform.localPosition = Vector3.zero;
                return instance;
            }
        }
    }
}
