/*
 * Holds app-wide settings as static fields: database version and file names, storage folder names,
 * size and count limits, and identity and server strings. Every field is const or static readonly
 * except APP_TYPE.
 */
using System;

namespace MILEZO.MOB.Common
{
    public class AppConstants
    {
        public static readonly bool DebugSaveInstanceStateMemory = false;

        /// <summary>
        /// DB_VERSION and the two database file names are separate literals, so changing one does
        /// not change the others.
        /// </summary>
        public static readonly int DB_VERSION = 3;

        public static readonly string API_VERSION = "1";

        public static readonly string LOCAL_DB_FILENAME = "local_3.db";
        public static readonly string MERGED_DB_FILENAME = "merged_3.db";

        /// <summary>
        /// APP_PERMISSION is const, so its text is copied into calling assemblies at compile time,
        /// and they must be rebuilt after it changes.
        /// </summary>
        public const string APP_PERMISSION = "com.lanvotia.bfn.fusion.poultry.permissions.PERMISSION";

        public static readonly string GLOBAL_FARM_GUID = Guid.Empty.ToString();

        public static readonly int MAX_IMAGE_SIZE = 1024;
        public static readonly int JPEG_COMPRESSION_QUALITY = 90;
        public static readonly string IMAGES_FOLDER_NAME = "FarmBookpro Images";
        public static readonly string CAMERA_FOLDER_NAME = "FarmBookpro Camera";
        public static readonly string PDF_FOLDER_NAME = "FarmBookpro PDF";
        public static readonly string ATTACHMENT_SEND_FOLDER_NAME = "Sent";
        public static readonly int ESTIMATED_DENSITY_INDEPENDENT_SIZE = 128;

        public static readonly int MAX_ATTACHMENT_PER_NOTE = 3;

        public static readonly int MAX_SYNC_FARM = 5;
        public static readonly int MAX_HOUSES_PER_FARM = 25;
        public static readonly int MAX_SILOS_PER_FARM = 100;
        public static readonly int MAX_DAILY_INPUT_PER_DAY = 100;
        public static readonly int MAX_NOTE_PER_DAY = 10;
        public static readonly int MAXIMUM_FILL_LEVEL_DAYS = 100;

        public static readonly string ABOUT_COPYRIGHT_MESSAGE = "©2017 Sample Vendor Ltd.";
        public static readonly string ABOUT_ALL_RIGHTS_RESERVED_MESSAGE = "All rights reserved.";

        public static readonly string APP_NAME = "BigFarmNet Fusion";
        /// <summary>
        /// APP_TYPE has no readonly, so any code can reassign it at runtime and change which app
        /// type the helpers report.
        /// </summary>
        public static AppConstants.AppType APP_TYPE = AppConstants.AppType.BFNPoultry;

        public static readonly string IDENTIFIER = "com.lanvotia.bfn.fusion.poultry";
        public static readonly string VERSION = "2.11.4.21699";
        public static readonly string VERSION_CODE = "47";
        public static readonly string BASE_WEB_CLIENT = "http://www.webclient.example";
        public static readonly string BASE_SERVER = "https://api.server.example/";
        /// <summary>
        /// The server key is kept as one hex string; nothing here parses it.
        /// </summary>
        public static readonly string SERVER_PUBLICKEY = "3082010A0282010100BE3451D3C9A0A40B1E3346DA834B73B594610713D1276C148163D7D7E55D5749556DCCEC4F7EE08FC496F03E85AB3EC76133CBEC6990FC53A41B1F866F10AD4A07CBCF5D5AAD4A3AC159360F5963C4CA38FE8633795306717650CB936B96F908729616944DF2C3BA5815708DAAED4C5ED6803355E685853325F72AAAC5C69F0EDDC88181F6C33A5E425A563CD1C3D55B509AA38DA3E6F3A7D08A5C6925BAEAC164434F1CB31BA23CEF714F44F90375B2DCF3A7598D8ABD5FFC17D8F1E716C76A1FF004B6035A8F379A84A2309AA71E632C36182FDA5F0BBE79CC00445182EB3F2A5B9A932D0B151D53348B1852A5B66901F095809AD2BCEE4EFF2B76F5637BBF0203010001";

        public static readonly string CLIENTID = "YOUR_CLIENT_ID";
        public static readonly string HOCKEYAPP_ID = "YOUR_HOCKEYAPP_ID";

        /// <summary>
        /// MILEZOPoultry is the first member, so it is the enum's default value.
        /// </summary>
        public enum AppType
        {
            MILEZOPoultry, BFNPoultry
        }
    }
}
