/*
 * Disables its own GameObject on Awake unless its name equals AppLevelData.PlayerHelicopter.
 */
using UnityEngine;

[System.Serializable]
public class F16_Store_Script : MonoBehaviour
{
  public virtual void Awake () 
    {
      if(AppLevelData.PlayerHelicopter != gameObject.name)
        gameObject.SetActive(false);
    }               

}
