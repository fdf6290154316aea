/// <summary>
/// An AbstractPlayer subclass holding an EnemyYuri reference, the isJumpTaiCho flag and public
/// bools named after keys and key combinations; nothing here sets them.
/// </summary>
public class PlayerYuriAI : AbstractPlayer
{
    public EnemyYuri enemy;
    public bool isJumpTaiCho;
    public bool isPressA, isPressD, isPressW, isPressE, isPressH, isPressJ, isPressK, isPressL;
    public bool isPressAW, isPressDW;
    public bool isPressSH, isPressSJ, isPressSL;
    public bool isPressWH, isPressWJ, isPressWK, isPressWL;
    public bool isPressAWH, isPressAWJ, isPressAWK, isPressAWL;
    public bool isPressDWH, isPressDWJ, isPressDWK, isPressDWL;
}
