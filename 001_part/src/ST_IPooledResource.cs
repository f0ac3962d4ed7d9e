/// <summary>
/// 再利用リソースの部品(プールから出す／戻す時に呼ばれる)
/// </summary>
public interface ST_IPooledResource
{
	void Pop();
	void Push();
}
