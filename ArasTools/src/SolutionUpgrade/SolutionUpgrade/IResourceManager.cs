namespace Aras.Tools.SolutionUpgrade.SolutionUpgrade
{
    /// <summary>
    /// Looks up the message texts shown by the solution upgrade tools.
    /// </summary>
    interface IResourceManager
    {
        string GetMessage(string key);

        string GetMessage(string key, params string[] args);
    }
}
