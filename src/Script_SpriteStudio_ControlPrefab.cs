/*
 * Instantiates the assigned prefab as a child when started, also in edit mode, and links the
 * spawned root component back to this object.
 */
using UnityEngine;

[System.Serializable]
[ExecuteInEditMode]
public class Script_SpriteStudio_ControlPrefab : MonoBehaviour
{
	void Start()
	{
		if(null != PrefabUnderControl)
		{
			GameObject InstanceGameObject = Library_SpriteStudio.Miscellaneousness.Asset.PrefabInstantiateChild(gameObject, (GameObject)PrefabUnderControl, null, false);
			if(null != InstanceGameObject)
			{
				Script_SpriteStudio_Root ScriptSSRoot = InstanceGameObject.GetComponent<Script_SpriteStudio_Root>();
				if(null != ScriptSSRoot)
				{
					ScriptSSRoot.InstanceGameObjectControl = gameObject;

					// Only fills the draw manager when the instance has none, so one already set
					// on the prefab is kept.
					if(null == ScriptSSRoot.InstanceManagerDraw)
					{	/* 無指定→指定継承 */
						ScriptSSRoot.InstanceManagerDraw = InstanceManagerDraw;
					}
				}
			}
		}
	}

    public Script_SpriteStudio_ManagerDraw InstanceManagerDraw;
	public Object PrefabUnderControl;
}
