/*
 * Wraps fixed script text so it can sit in a command list beside computed commands; GetCommand
 * returns it unchanged.
 */
namespace FluentPDF.Action.Javascript.Commands
{
    public sealed class JavaScriptTextCommand : IJavaScriptCommand
    {
        private readonly string textCommand;

        public JavaScriptTextCommand(string textCommand)
        {
            this.textCommand = textCommand;
        }

        public string GetCommand()
        {
            return textCommand;
        }
    }
}
