/// <summary>
/// TsAdsManager's inspector choices. It compares their names as text, so the names are the values.
/// </summary>
public enum AMPosition
{
    Top,
    Bottom
}

public enum AccountName
{
    JalvaNex,
    DorralorStudio,
    BrameFen,
    TalriZa,
    BrataLio,
    SelvaLin,
    RenbeBex
}

public enum GameType
{
    Game2D,
    Game3D
}
