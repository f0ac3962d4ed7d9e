/// <summary>
/// 自分のIDを持つもの
/// </summary>
public interface ST_IIdentifiable<T_ID>
{
	T_ID GetID();
}
