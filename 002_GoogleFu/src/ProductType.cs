/// <summary>
/// Product kinds, with Coin (0) as the only one; Boot gives it to every coin pack.
/// </summary>
public enum ProductType
{
    Coin = 0,
}
