namespace Valleza
{
    /// <summary>
    /// Progress tick event args interface
    /// </summary>
    public interface ILgbProgressTick
    {
        /// <summary>
        /// Gets or sets the Progress property
        /// </summary>
        int Precentage { get; set; }

        /// <summary>
        /// Gets or sets the Progress minimum property
        /// </summary>
        int Minimum { get; set; }

        /// <summary>
        /// Gets or sets the Progress maximum property
        /// </summary>
        int Maximum { get; set; }
    }
}
