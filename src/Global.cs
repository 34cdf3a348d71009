/// <summary>
/// Settings shared by the scripts; every URL of the score server says brandid=1.
/// </summary>
public static class Global
{
	public const int BrandId = 1;
}
