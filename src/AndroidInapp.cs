/*
 * Keeps this component across scene loads and starts GameBillingManager when it wakes.
 */
using UnityEngine;
 
public class AndroidInapp : MonoBehaviour
{
    #region mono_func
    void Awake()
    {
        DontDestroyOnLoad(this);
        GameBillingManager.init();
 
    } 
    
    void OnGUI()
    {
    }
    #endregion mono_func

}
