namespace CydeDor.BasicData
{
    /// <summary>
    /// A business-data row as lists and editors show it: its key, its name and whether it is in use.
    /// </summary>
    public interface IBasicData
    {
        int Sys { get; }

        string Name { get; }

        bool CurrentValue { get; }
    }
}
