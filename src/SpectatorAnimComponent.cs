/// <summary>
/// Value struct of shorts and bytes holding frame and timing state; a default instance has every
/// field set to zero.
/// </summary>
public struct SpectatorAnimComponent
{
	public short currentFrame;
	public byte animIndex;
	public byte flag;
	public short currentFrameTime;
	public short nextAnimTime;
}
