/// <summary>
/// Tag strings matched against colliders in PlayerPresenter's trigger handler.
/// </summary>
public static class ItemTag
{
    public static readonly string Fule = "Fule";
    public static readonly string Boost = "Boost";
    public static readonly string ScoreUp = "ScoreUp";
}
