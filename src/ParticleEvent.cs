/// <summary>
/// Categorises particle effects as none, attack or UI.
/// </summary>
public enum ParticleEvent
{
    None,
    Attack,
    UI
}
