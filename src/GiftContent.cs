/// <summary>
/// One gift of the claimed emails' attachments: its global item id and the amount.
/// </summary>
public class GiftContent
{
    public int id;
    public int count;

    public GiftContent(int id, int count)
    {
        this.id = id;
        this.count = count;
    }
}
