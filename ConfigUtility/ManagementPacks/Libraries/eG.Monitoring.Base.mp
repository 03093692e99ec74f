<?xml version="1.0" encoding="utf-8"?>
<ManagementPack ContentReadable="true" SchemaVersion="2.0">
  <Manifest>
    <Identity>
      <ID>eG.Monitoring.Base</ID>
      <Version>1.0.0.0</Version>
    </Identity>
    <Name>eG Monitoring Base</Name>
  </Manifest>
  <TypeDefinitions>
    <EntityTypes>
      <ClassTypes>
        <ClassType ID="eG.Monitoring.Component" Accessibility="Public" Abstract="false" Hosted="false">
          <Property ID="Name" Type="string" Key="true" />
          <Property ID="ComponentType" Type="string" />
          <Property ID="State" Type="string" />
        </ClassType>
      </ClassTypes>
    </EntityTypes>
  </TypeDefinitions>
</ManagementPack>
