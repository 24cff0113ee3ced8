using UnityEngine;

//The base of the script of each screen; the screen's back button calls OnBackBtnPress.
public abstract class BaseMenu : MonoBehaviour {
    public abstract void OnBackBtnPress();
}
