/*
 * Contract each device panel keeps: load registers, show reported values, report its height.
 */
namespace MiniIMU.Other
{
    interface InterfaceConfig
    {
        void ReadConfig();
        void UpdateReg(byte Addr, short sData);
        int get_UserControlHeghit();
    }
}
