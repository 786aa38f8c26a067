namespace Sintez
{
    /// <summary>
    /// цвета из RsColor
    /// </summary>
    enum RScolorsEnum
    {
        /// <summary>
        /// The numbers here are codes from RsColor, not the order of the members, so they are not
        /// sequential and should be kept exactly as given.
        /// </summary>
        Black = 35,								// черный
        Aqua = 30,								// морская волна
        Aquamarine = 31,						// аквамарин
        Blue = 37,								// синий
        BlueViolet = 38,						// сине-фиолетовый
        Brown = 39,								// коричневый
        DarkCyan = 50,							// темный морской волны	
        Chartreuse = 42,						// Шартрез
        Chocolate = 43,							// Шоколад
        Coral = 44,								// Коралловый
        CornflowerBlue = 45,					// Василькового синего
        Crimson = 47,							// Малиновый
        Cyan = 48,								// Морской волны
        DarkBlue = 49,							// Тёмно-синий
        DarkGreen = 53,							// Темный зеленый
        DarkMagenta = 55,						// Темный пурпурный
        DarkOrange = 57,						// Темно-оранжевый
        DeepPink = 66,							// Глубокий розовый
        DeepSkyBlue = 67,						// Глубокое небесно-голубий
        DodgerBlue = 69,						// Стремительно-синий
        ForestGreen = 72,						// Лесной зеленый
        Fuchsia = 73,							// Фуксия
        Green = 79,								// Зелёный
        Indigo = 84,							// Индиго
        LightSeaGreen = 99,						// Светлый морской
        Magenta = 107,							// Пурпурный
        Maroon = 108,							// Каштановый
        MediumVioletRed = 117,					// Средний фиолетово-красный
        Orange = 127,							// Оранжевый
        OrangeRed = 128,						// Красно-оранжевый
        Purple = 140,							// Пурпурный
        Red = 141,								// Красный
        RoyalBlue = 143,						// Королевский синий
        SeaGreen = 147,							// Морской
        Tomato = 160,							// Помидор
        Turquoise = 161,						// Бирюзовый
        Violet = 162,							// Фиолетовый
        Yellow = 166							// Жёлтый
    }

    /// <summary>
    /// Статусы работы библиотеки haspdotnet_cli.dll
    /// </summary>
    public enum HASPStatus
    {
        /// <summary>
        /// The function call was successful.
        /// </summary>
        HASP_STATUS_OK = 0,
        /// <summary>
        /// A memory range error occurred. The request exceeded the memory map of the HASP/Sentinel SuperPro protection key.
        /// </summary>
        HASP_MEM_RANGE,
        /// <summary>
        /// The program number was invalid.
        /// </summary>
        HASP_INV_PROGNUM_OPT,
        /// <summary>
        /// Too little memory available for this operation.
        /// </summary>
        HASP_INSUF_MEM,
        /// <summary>
        /// A timeout occurred while trying to access the HASP/Sentinel key.
        /// </summary>
        HASP_TMOF,
        /// <summary>
        /// Access to the desired memory area was denied.
        /// </summary>
        HASP_ACCESS_DENIED,
        /// <summary>
        /// The version of the HASP/Sentinel key is not appropriate for this operation.
        /// </summary>
        HASP_INCOMPAT_FEATURE,
        /// <summary>
        /// No Sentinel/HASP key was found.
        /// </summary>
        HASP_CONTAINER_NOT_FOUND,
        /// <summary>
        /// The members with no explicit value keep counting on from the one before: HASP_TOO_SHORT
        /// is 8, and so on up to HASP_NO_LOG at 32. Inserting or reordering a member would shift
        /// every code after it.
        /// </summary>
        HASP_TOO_SHORT,
        HASP_INV_HND,
        HASP_INV_FILEID,
        HASP_OLD_DRIVER,
        HASP_NO_TIME,
        HASP_SYS_ERR,
        HASP_NO_DRIVER,
        HASP_INV_FORMAT,
        HASP_REQ_NOT_SUPP,
        HASP_INV_UPDATE_OBJ,
        HASP_KEYID_NOT_FOUND,
        HASP_INV_UPDATE_DATA,
        HASP_INV_UPDATE_NOTSUPP,
        HASP_INV_UPDATE_CNTR,
        HASP_INV_VCODE,
        HASP_ENC_NOT_SUPP,
        HASP_INV_TIME,
        HASP_NO_BATTERY_POWER,
        HASP_NO_ACK_SPACE,
        HASP_TS_DETECTED,
        HASP_FEATURE_TYPE_NOT_IMPL,
        HASP_UNKNOWN_ALG,
        HASP_INV_SIG,
        HASP_FEATURE_NOT_FOUND,
        HASP_NO_LOG,

        /// <summary>
        /// The codes from here on jump to fixed values, and each member without its own value takes
        /// the previous value plus one. HASP_INVALID_PARAMETER is 501, HASP_INV_PORT is 651,
        /// HASP_INT_ERR is 699 and HASP_INV_DLL_VER is 802.
        /// </summary>
        HASP_INVALID_OBJECT = 500,
        HASP_INVALID_PARAMETER,
        HASP_ALREADY_LOGGED_IN,
        HASP_ALREADY_LOGGED_OUT,
        HASP_OPERATION_FAILED = 525,
        HASP_NO_EXTBLOCK = 600,
        HASP_INV_PORT_TYPE = 650,
        HASP_INV_PORT,
        HASP_NOT_IMPL = 698,
        HASP_INT_ERR,
        HASP_TAG_NOT_FOUND = 800,
        HASP_BLOCKED_KEY,
        HASP_INV_DLL_VER
    }
}
