namespace packet
{
    /// <summary>
    /// Code of SCBossSetTroopBack, SCBossFightBack and SCBeDefenseTroopReturnBack; SUCCESS is 0.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"ProtoErrorCode")]
    public enum ProtoErrorCode
    {
        [global::ProtoBuf.ProtoEnum(Name = @"SUCCESS", Value = 0)]
        SUCCESS = 0,
    }
}
