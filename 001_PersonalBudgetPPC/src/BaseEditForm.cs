namespace PersonalBudgetPPC
{
    /// <summary>
    /// Общие режимы открытия форм редактирования
    /// </summary>
    public class BaseEditForm
    {
        /// <summary>
        /// Only the select value is declared; per the note, 0 means normal work.
        /// </summary>
        public class FormOpenMode
        {
            // Форма выбора (SetOpenMode: 0 - работа, 1 - выбор)
            public const int SelectMode = 1;
        }
    }
}
