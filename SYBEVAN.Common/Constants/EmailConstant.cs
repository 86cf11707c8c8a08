/*
 * Message format that EmailFactory logs when a template file is missing: {0} is the model type
 * name and {1} is the path.
 */
namespace SYBEVAN.Common.Constants
{
    public class EmailConstant
    {
        public const string FileNotFoundMessageTemplate = "Email template not found. Model: {0}. FilePath: {1}.";
    }
}
