/// <summary>
/// Names the screens that GameManager opens through their controllers.
/// </summary>
public enum GameScene {
    Title,
    Game,
    GameOver,
    Background
}
