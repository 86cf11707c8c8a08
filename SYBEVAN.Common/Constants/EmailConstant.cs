namespace SYBEVAN.Common.Constants
{
    public class EmailConstant
    {
        public const string FileNotFoundMessangeTemplate = "Email template not found. Model: {0}. FilePath: {1}.";
    }
}
