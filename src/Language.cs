//正式项目语言表
public enum Language
{
    /// <summary>
    /// Values are explicit and sparse. Store the number, never the position.
    /// </summary>
    Arabic = 1,//阿拉伯语
    Chinese = 6,//中文
    English = 10,//英语
    Russian = 30,//俄语
    ChineseSimplified = 40,
    ChineseTraditional = 41,
    Unknown = 42,
};
