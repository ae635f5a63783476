/// <summary>
/// Writes the expression into the skill user's own config, exactly as the base does.
/// </summary>
public class MUpdateSelfData : MechanismBase
{
    public MUpdateSelfData() { }
    protected override void ChangeConfig(string expression)
    {
        base.ChangeConfig(expression);
    }
}
