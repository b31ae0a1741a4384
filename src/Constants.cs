/// <summary>
/// Mathematical constants stored as double, rounded to about ten decimal places.
/// </summary>
public class Constants
{
	//数学常数

	/// <summary>
	/// 圆周率（近似值：3.1416）
	/// </summary>
	public const double π = 3.1415926536;

	/// <summary>
	/// 自然常数
	/// </summary>
	public const double e = 2.71828182846;

	/// <summary>
	/// 欧拉-马歇罗尼常数
	/// </summary>
	public const double γ = 0.5772156649;

	/// <summary>
	/// 费根鲍姆常数
	/// </summary>
	public const double δ = 4.6692016091;
}
