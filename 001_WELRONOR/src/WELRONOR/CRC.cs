namespace WELRONOR
{
    public static class CRC
    {
        /// <summary>
        /// Modbus CRC-16 (initial value 0xFFFF, reflected polynomial 0xA001) of the bytes, as the
        /// register value: the frame carries its low byte first.
        /// </summary>
        public static ushort ToModbusCRC16(byte[] data)
        {
            ushort crc = 0xFFFF;
            foreach (byte b in data)
            {
                crc ^= b;
                for (int i = 0; i < 8; i++)
                {
                    crc = (crc & 1) != 0 ? (ushort)((crc >> 1) ^ 0xA001) : (ushort)(crc >> 1);
                }
            }
            return crc;
        }
    }
}
