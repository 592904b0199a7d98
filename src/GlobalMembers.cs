namespace MiniIMU
{
    /// <summary>
    /// 工作方式
    /// </summary>
    public enum WorkState
    {
        /// <summary>
        /// Values are implicit, Idle = 0 through NOFF = 9, so inserting a member renumbers every
        /// later one.
        /// </summary>
        Idle,       /*空闲*/
        Search,     /*搜索*/
        Read,       /*读单个变量*/
        Write,      /*写单个变量*/
        ReadSensor, /*读传感器*/
        ReadAll,    /*读传感器*/
        MagCali,    /*磁场校准*/
        AccCali,    /*加速度计校准*/
        GyroCali,   /*陀螺仪校准*/
        NOFF,        /*无操作*/
    }
    /// <summary>
    /// 寄存器功能
    /// </summary>
    public enum StaticReg
    {
        ACCSENSOR = 0,    	/*加速度计功能状态*/
        MAGSENSOR = 1,  	/*磁力计功能状态*/
        PRESSENSOR = 2,  	/*气压计功能状态*/
        AlGRITHM = 3,  		/*算法功能状态*/
        PROTOCOL = 4,  		/*协议方式*/
        USEBT = 5,  		/*启用蓝牙*/
    }

    public enum USBCmd
    {
        NONE = 0,  	    /*无指令*/
        BTKEY = 1,  	/*蓝牙解锁*/
        /// <summary>
        /// UART entries are consecutive: UARTn equals n + 1, e.g. UART3 = 4.
        /// </summary>
        UART1 = 2,  	/*UART1 功能*/
        UART2 = 3,  	/*UART2 功能*/
        UART3 = 4,  	/*UART3 功能*/
        UART4 = 5,  	/*UART4 功能*/
        UART5 = 6,  	/*UART5 功能*/
        UART6 = 7,  	/*UART6 功能*/
        UART7 = 8,  	/*UART7 功能*/
        UART8 = 9,  	/*UART8 功能*/
        BIND  = 10,     /*绑定设备*/
    }
    
    /// <summary>
    /// 校准模式
    /// </summary>
    public enum CaliMode
    {
        /// <summary>
        /// Values are explicit, so reordering members does not change them; new modes need new
        /// numbers.
        /// </summary>
        NORMAL = 0,    	/*正常模式*/
        CALGYROACC= 1,  	/*校准陀螺仪加速度计*/
        CALMAG = 2,  	/*校准磁力计*/
        CALALTITUDE = 3,  	/*校准高度*/
        CALANGLEZ = 4,  	/*校准Z轴角度*/
        CALACCL = 5,  	/*校准左耳加速度计*/
        CALACCR = 6,  	/*校准右耳加速度计*/
        CALMAGMM = 7,  	/*校准磁力计MM*/
        CALREFANGLE = 8,  	/*参考角度调整*/
        BOOTRST = 9,  	/*BOOT复位*/
    }
    /// <summary>
    /// 数据对象
    /// </summary>
    public enum DATATYPE
    {
        CHIP_DATA = 0,
        MODULE_DATA = 1,
        CHIP_CMD = 2,
        MODULE_CMD = 3,
    }

    /// <summary>
    /// Initial CRC register values. Zeros starts with all 16 bits cleared and NonZero1 with all 16
    /// set.
    /// </summary>
    public enum InitialCrcValue
    {
        Zeros = 0x0000,
        NonZero1 = 0xffff,
        NonZero2 = 7439,
    }
}
