namespace Brarovo.Common.Props
{
    /// <summary>
    /// The framework's own UI texts.
    /// </summary>
    public static class CommonTexts
    {
        public const string Yes = "Да";
        public const string No = "Нет";
        public const string ErrorCaption = "Ошибка";
        public const string Ok = "OK";
        public const string Cancel = "Отмена";
    }
}
