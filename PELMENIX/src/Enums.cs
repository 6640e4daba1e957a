using System;

namespace PELMENIX
{
    /// <summary>
    /// Output mode. All four outputs use this enum.
    /// </summary>
    public enum U1TY_ENUM
    {
        Pulse_NO,
        Pulse_NC,
        Latch_NO,
        Latch_NC
    }

    /// <summary>
    /// How a follow-me destination is reached. All eight destinations use this enum.
    /// </summary>
    public enum F1TY_ENUM
    {
        Disabled,
        Voice,
        SMS,
        Email
    }

    /// <summary>
    /// How a monitoring station is reached.
    /// </summary>
    public enum MS_ENUM
    {
        Disabled,
        SMS,
        GPRS
    }

    /// <summary>
    /// Input 3 use.
    /// </summary>
    public enum I3TY_ENUM
    {
        Normal,
        Switch_PSTN_to_GSM
    }

    /// <summary>
    /// Input 4 use.
    /// </summary>
    public enum I4TY_ENUM
    {
        Normal,
        Stop_Follow_Me
    }

    /// <summary>
    /// Report format of the monitoring stations.
    /// </summary>
    public enum MSCF_ENUM
    {
        Contact_ID,
        SIA
    }

    /// <summary>
    /// Voice message of a follow-me event. Message k is kept in the VkRE event bits.
    /// </summary>
    public enum VOICE_MESSAGES_ENUM
    {
        No_Message,
        Message_1,
        Message_2,
        Message_3,
        Message_4
    }

    /// <summary>
    /// Event bit masks, as sent to the device in the *RE and *RS values.
    /// </summary>
    [Flags]
    public enum PELMENIX_EVENT_BITS
    {
        Reset_All = 0,
        Input_1 = 0x0001,
        Input_2 = 0x0002,
        Input_3 = 0x0004,
        Input_4 = 0x0008,
        PSTN_Fail = 0x0010,
        AC_Fail = 0x0020,
        Low_Battery = 0x0040,
        Tamper = 0x0080,
        Periodic_Test = 0x0100,
        SIM_Card_Expired = 0x0200,
        Provider_Message = 0x0400
    }

    /// <summary>
    /// Device events, one per event bit.
    /// </summary>
    public enum PELMENIX_EVENT
    {
        Input_1,
        Input_2,
        Input_3,
        Input_4,
        PSTN_Fail,
        AC_Fail,
        Low_Battery,
        Tamper,
        Periodic_Test,
        SIM_Card_Expired,
        Provider_Message
    }
}
