namespace IXVANOR.Mapping.Tool.DataContracts.Filters
{
    /// <summary>
    /// Keeps the tools one of whose values of the parameter ParameterId equals Value.
    /// </summary>
    public class ParameterFilter
    {
        public string ParameterId { get; set; }
        public string Value { get; set; }
    }
}
