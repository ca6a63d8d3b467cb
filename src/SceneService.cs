/*
 * Switches between the game's Unity scenes and opens the GUI each scene needs, through one shared
 * instance whose constructor hooks SceneManager.sceneLoaded.
 */
using UnityEngine;
using System;
using UnityEngine.SceneManagement;
using ClientLogic;

public sealed class SceneService
{
    public SceneService()
    {
        SceneManager.sceneLoaded += OnSceneLoaded;
    }

    /// <summary>
    /// Created by the static initializer, so the constructor's sceneLoaded subscription happens
    /// when the class is first used.
    /// </summary>
    private static readonly SceneService instance = new SceneService();

    public static SceneService Instance
    {
        get
        {
            return instance;
        }
    }

    public void ShowHomeScene()
    {
        GuiManager.Instance.ReleaseAllGui();
        // LoadScene completes on the next frame, so the GUI opened below is opened before the new
        // scene's objects exist.
        SceneManager.LoadScene("Main");
        GuiManager.Instance.Open(MainGui.GuiName);
    }

    public void ShowLoginScene()
    {
        GuiManager.Instance.CloseAll(null);
        SceneManager.LoadScene("Login");
        GuiManager.Instance.Open(Login.GuiName);
    }

    public void ShowCombatScene()
    {
        GuiManager.Instance.CloseAll(null);
        // The combat GUIs are opened in OnSceneLoaded rather than here, because CombatGui.Open
        // looks up CombatField/CellGrid in the loaded scene.
        SceneManager.LoadScene("Combat");
    }
    
    public void ShowChapterScene()
    {
        SceneManager.LoadScene("Chapter");

        GuiManager.Instance.CloseAll(null);
        var guiBase = GuiManager.Instance.Open(ChapterGui.GuiName) as ChapterGui;
        guiBase.gameObject.MySetActive(true);
    }

    public void UnloadCurrentScene(System.Action onFinish)
    {
    }

    public void OnSceneLoaded(Scene scene, LoadSceneMode mode)
    {
        // Runs on every scene load and checks the active scene's name; SkillGui is opened before
        // CombatGui.
        if (SceneManager.GetActiveScene().name == "Combat")
        {
            GuiManager.Instance.Open(SkillGui.GuiName);
            GuiManager.Instance.Open(CombatGui.GuiName);
        }
    }
}
