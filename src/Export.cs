/// <summary>
/// Selected per type through the Export attribute. NPC and Player use Sealed.
/// </summary>
public enum Export
{
	Auto = 0,
	Static = 1,
	Sealed = 2
}

/// <summary>
/// 导出到脚本
/// </summary>
public class ExportAttribute : System.Attribute
{
	public Export Export { get; set; }
}

/// <summary>
/// 不导出到脚本
/// </summary>
public class NotExportAttribute : System.Attribute
{
}
