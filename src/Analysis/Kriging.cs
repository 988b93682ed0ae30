using System.Runtime.InteropServices;

namespace BLASTPlanSystem.Analysis
{
    /// <summary>
    /// Описывает методы для работы с объектом Kriging
    /// </summary>
    public class Kriging
    {
        /// <summary>
        /// Метод выполнился без ошибок
        /// </summary>
        public const int KRIGING_RC_OK = 0;

        /// <summary>
        /// Ошибка при выполнении метода
        /// </summary>
        public const int KRIGING_RC_ERROR = -1;

        /// <summary>
        /// Ошибка при выделении памяти
        /// </summary>
        public const int KRIGING_RC_NO_MEMORY = -2;

        /// <summary>
        /// Объект уже создан
        /// </summary>
        public const int KRIGING_RC_EXIST = 1;

        /// <summary>
        /// Объект еще не создан
        /// </summary>
        public const int KRIGING_RC_NO_EXIST = 2;

        /// <summary>
        /// Линейная вариограмма
        /// </summary>
        public const int KRIGING_MODEL_LINEAR = 0;

        /// <summary>
        /// Сферическая вариограмма
        /// </summary>
        public const int KRIGING_MODEL_SPHER = 1;

        /// <summary>
        /// Экспоненциальная вариограмма
        /// </summary>
        public const int KRIGING_MODEL_EXPON = 2;

        /// <summary>
        /// Гаусса вариограмма
        /// </summary>
        public const int KRIGING_MODEL_GAUSS = 3;

        /// <summary>
        /// Создание объекта Kriging для одного потока
        /// </summary>
        [DllImport("Kriging")]
        public static extern int KrigingCreate();

        /// <summary>
        /// Удаление объекта Kriging
        /// </summary>
        [DllImport("Kriging")]
        public static extern int KrigingDelete();

        /// <summary>
        /// Определяет исходные данные покрытия
        /// </summary>
        /// <param name="n">Количество опорных точек</param>
        /// <param name="pX">Координаты X</param>
        /// <param name="pY">Координаты Y</param>
        /// <param name="pZ">Координаты Z</param>
        [DllImport("Kriging")]
        public static extern int KrigingSetData(int n, out double pX, out double pY, out double pZ);

        /// <summary>
        /// Установить радиус влияния
        /// </summary>
        [DllImport("Kriging")]
        public static extern double KrigingSetRange(double d);

        /// <summary>
        /// Узнать радиус влияния
        /// </summary>
        [DllImport("Kriging")]
        public static extern double KrigingGetRange();

        /// <summary>
        /// Установить вариограмму
        /// </summary>
        [DllImport("Kriging")]
        public static extern int KrigingSetModel(int n);

        /// <summary>
        /// Узнать используемую вариограмму
        /// </summary>
        [DllImport("Kriging")]
        public static extern int KrigingGetModel();

        /// <summary>
        /// Установить Sill и Nugget для вариограммы
        /// </summary>
        [DllImport("Kriging")]
        public static extern double KrigingSetSill(double dC0, double dC1);

        /// <summary>
        /// Узнать Sill и Nugget для вариограммы
        /// </summary>
        [DllImport("Kriging")]
        public static extern double KrigingGetSill(out double dC0, out double dC1);

        /// <summary>
        /// Запуск в основном потоке
        /// </summary>
        [DllImport("Kriging")]
        public static extern int KrigingCalculate();

        /// <summary>
        /// Узнать предсказанное значение
        /// </summary>
        [DllImport("Kriging")]
        public static extern double KrigingGetEstimation(double dX, double dY);

        /// <summary>
        /// Запуск в отдельном потоке
        /// </summary>
        [DllImport("Kriging")]
        public static extern int KrigingCalculateInThread();

        /// <summary>
        /// Задает координаты расчетной сетки
        /// </summary>
        [DllImport("Kriging")]
        public static extern int KrigingSetGridCoordinate(int nX, out double pX, int nY, out double pY);

        /// <summary>
        /// Текущий прогресс вычислений объекта Kriging
        /// </summary>
        [DllImport("Kriging")]
        public static extern int KrigingGetCurrentProgress();

        /// <summary>
        /// Отменить вычисления
        /// </summary>
        [DllImport("Kriging")]
        public static extern int KrigingCancel();

        /// <summary>
        /// Проверка завершения вычислений
        /// </summary>
        [DllImport("Kriging")]
        public static extern int KrigingIsFinish();

        /// <summary>
        /// Узнать значения сгенерированой сетки
        /// </summary>
        [DllImport("Kriging")]
        public static extern int KrigingGetValues(out double dC0);

        /// <summary>
        /// Применение блочного Кригинха
        /// при n не равном нулю возвращает KRIGING_RC_OK,
        /// при ошибке KRIGING_RC_ERROR
        /// </summary>
        [DllImport("Kriging")]
        public static extern int KrigingSetBlockKriging(int n);

        /// <summary>
        /// Рекомендуемое видимое максимальное значение
        /// в ProgressBar
        /// Можно отображать любое целое
        /// значение которое не превышает
        /// возвращаемое значение.
        /// При возвращаемом KRIGING_RC_OK
        /// значение доступно.
        /// При возвращаемом KRIGING_RC_ERROR
        /// значение недоступно.
        /// </summary>
        [DllImport("Kriging")]
        public static extern int KrigingGetMaxProgressBar();

    }
}
