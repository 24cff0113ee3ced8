using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

//This script is attached to the managers object that is kept across scenes.
//Keeps the screens opened so far; each screen is the scene of the same name.
public class MenuManager : MonoBehaviour {
    public static MenuManager Instance;
    Stack<GameManager.GameState> menus = new Stack<GameManager.GameState>();

    void Awake()
    {
        Instance = this;
        menus.Push(GameManager.GameState.MainMenuScene);
    }

    public void PushMenu(GameManager.GameState state)
    {
        menus.Push(state);
        SceneManager.LoadScene(state.ToString());
    }

    public void PopMenuToState(GameManager.GameState state)
    {
        while (menus.Count > 0 && menus.Peek() != state)
        {
            menus.Pop();
        }
        if (menus.Count == 0)
        {
            menus.Push(state);
        }
        SceneManager.LoadScene(state.ToString());
    }
}
