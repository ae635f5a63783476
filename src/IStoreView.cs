/// <summary>
/// Contract for store views told when another StorePart is shown.
/// </summary>
public interface IStoreView{
	void OnOtherShow(StorePart part);
}
