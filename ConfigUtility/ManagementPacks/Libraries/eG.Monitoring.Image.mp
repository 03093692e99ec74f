<?xml version="1.0" encoding="utf-8"?>
<ManagementPack ContentReadable="true" SchemaVersion="2.0">
  <Manifest>
    <Identity>
      <ID>eG.Monitoring.Image</ID>
      <Version>1.0.0.0</Version>
    </Identity>
    <Name>eG Monitoring Image</Name>
    <References>
      <Reference Alias="Base">
        <ID>eG.Monitoring.Base</ID>
        <Version>1.0.0.0</Version>
      </Reference>
    </References>
  </Manifest>
</ManagementPack>
