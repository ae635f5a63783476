/// <summary>
/// Callback type that takes no parameters and returns no value.
/// </summary>
public delegate void SkillDelegate();
