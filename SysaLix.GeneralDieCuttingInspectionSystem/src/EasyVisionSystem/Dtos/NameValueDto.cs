namespace SysaLix.EasyVisionSystem.Dtos
{
    /// <summary>
    /// A name shown in a list and the value it stands for.
    /// </summary>
    public class NameValueDto<T>
    {
        public NameValueDto(string name, T value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; set; }

        public T Value { get; set; }
    }

    /// <summary>
    /// A name and a number, such as an IO port.
    /// </summary>
    public class NameValueDto : NameValueDto<int>
    {
        public NameValueDto(string name, int value) : base(name, value)
        {
        }
    }
}
