namespace Ixtelio.Shared.Contracts.Surveillance
{
    public sealed record SaveAccessGrantRequest
    {
        private readonly global::System.Nullable<global::System.Guid> id;
        private readonly global::System.Guid endpointId;
        private readonly global::System.Guid granteeUserId;
        private readonly bool canViewLive;
        private readonly bool canTalk;
        private readonly bool canViewRecordings;
        private readonly bool canRecord;
        private readonly bool canControlDevice;
        private readonly bool canManagePrivacy;
        private readonly global::System.Nullable<global::System.DateTimeOffset> validFromUtc;
        private readonly global::System.Nullable<global::System.DateTimeOffset> validUntilUtc;

        public SaveAccessGrantRequest(System.Nullable<global::System.Guid> Id, global::System.Guid EndpointId, global::System.Guid GranteeUserId, bool CanViewLive, bool CanTalk, bool CanViewRecordings, bool CanRecord, bool CanControlDevice, bool CanManagePrivacy, System.Nullable<global::System.DateTimeOffset> ValidFromUtc, System.Nullable<global::System.DateTimeOffset> ValidUntilUtc)
        {
            this.id = Id;
            this.endpointId = EndpointId;
            this.granteeUserId = GranteeUserId;
            this.canViewLive = CanViewLive;
            this.canTalk = CanTalk;
            this.canViewRecordings = CanViewRecordings;
            this.canRecord = CanRecord;
            this.canControlDevice = CanControlDevice;
            this.canManagePrivacy = CanManagePrivacy;
            this.validFromUtc = ValidFromUtc;
            this.validUntilUtc = ValidUntilUtc;
        }

        [global::System.Text.Json.Serialization.JsonPropertyName("id")]
        public System.Nullable<global::System.Guid> Id
        {
            get
            {
                return this.id;
            }
            init
            {
                this.id = value;
            }
        }

        [global::System.Text.Json.Serialization.JsonPropertyName("endpointId")]
        public global::System.Guid EndpointId
        {
            get
            {
                return this.endpointId;
            }
            init
            {
                this.endpointId = value;
            }
        }

        [global::System.Text.Json.Serialization.JsonPropertyName("granteeUserId")]
        public global::System.Guid GranteeUserId
        {
            get
            {
                return this.granteeUserId;
            }
            init
            {
                this.granteeUserId = value;
            }
        }

        [global::System.Text.Json.Serialization.JsonPropertyName("canViewLive")]
        public bool CanViewLive
        {
            get
            {
                return this.canViewLive;
            }
            init
            {
                this.canViewLive = value;
            }
        }

        [global::System.Text.Json.Serialization.JsonPropertyName("canTalk")]
        public bool CanTalk
        {
            get
            {
                return this.canTalk;
            }
            init
            {
                this.canTalk = value;
            }
        }

        [global::System.Text.Json.Serialization.JsonPropertyName("canViewRecordings")]
        public bool CanViewRecordings
        {
            get
            {
                return this.canViewRecordings;
            }
            init
            {
                this.canViewRecordings = value;
            }
        }

        [global::System.Text.Json.Serialization.JsonPropertyName("canRecord")]
        public bool CanRecord
        {
            get
            {
                return this.canRecord;
            }
            init
            {
                this.canRecord = value;
            }
        }

        [global::System.Text.Json.Serialization.JsonPropertyName("canControlDevice")]
        public bool CanControlDevice
        {
            get
            {
                return this.canControlDevice;
            }
            init
            {
                this.canControlDevice = value;
            }
        }

        [global::System.Text.Json.Serialization.JsonPropertyName("canManagePrivacy")]
        public bool CanManagePrivacy
        {
            get
            {
                return this.canManagePrivacy;
            }
            init
            {
                this.canManagePrivacy = value;
            }
        }

        [global::System.Text.Json.Serialization.JsonPropertyName("validFromUtc")]
        public System.Nullable<global::System.DateTimeOffset> ValidFromUtc
        {
            get
            {
                return this.validFromUtc;
            }
            init
            {
                this.validFromUtc = value;
            }
        }

        [global::System.Text.Json.Serialization.JsonPropertyName("validUntilUtc")]
        public System.Nullable<global::System.DateTimeOffset> ValidUntilUtc
        {
            get
            {
                return this.validUntilUtc;
            }
            init
            {
                this.validUntilUtc = value;
            }
        }

        public void Deconstruct(out System.Nullable<global::System.Guid> Id, out global::System.Guid EndpointId, out global::System.Guid GranteeUserId, out bool CanViewLive, out bool CanTalk, out bool CanViewRecordings, out bool CanRecord, out bool CanControlDevice, out bool CanManagePrivacy, out System.Nullable<global::System.DateTimeOffset> ValidFromUtc, out System.Nullable<global::System.DateTimeOffset> ValidUntilUtc)
        {
            Id = this.Id;
            EndpointId = this.EndpointId;
            GranteeUserId = this.GranteeUserId;
            CanViewLive = this.CanViewLive;
            CanTalk = this.CanTalk;
            CanViewRecordings = this.CanViewRecordings;
            CanRecord = this.CanRecord;
            CanControlDevice = this.CanControlDevice;
            CanManagePrivacy = this.CanManagePrivacy;
            ValidFromUtc = this.ValidFromUtc;
            ValidUntilUtc = this.ValidUntilUtc;
        }
    }

    public sealed record SaveAccessPointRequest
    {
        private readonly global::System.Nullable<global::System.Guid> id;
        private readonly string accessPointKey;
        private readonly string name;
        private readonly string accessPointType;
        private readonly global::System.Nullable<global::System.Guid> endpointId;

        public SaveAccessPointRequest(System.Nullable<global::System.Guid> Id, string AccessPointKey, string Name, string AccessPointType, System.Nullable<global::System.Guid> EndpointId)
        {
            this.id = Id;
            this.accessPointKey = AccessPointKey;
            this.name = Name;
            this.accessPointType = AccessPointType;
            this.endpointId = EndpointId;
        }

        [global::System.Text.Json.Serialization.JsonPropertyName("id")]
        public System.Nullable<global::System.Guid> Id
        {
            get
            {
                return this.id;
            }
            init
            {
                this.id = value;
            }
        }

        [global::System.Text.Json.Serialization.JsonPropertyName("accessPointKey")]
        public string AccessPointKey
        {
            get
            {
                return this.accessPointKey;
            }
            init
            {
                this.accessPointKey = value;
            }
        }

        [global::System.Text.Json.Serialization.JsonPropertyName("name")]
        public string Name
        {
            get
            {
                return this.name;
            }
            init
            {
                this.name = value;
            }
        }

        [global::System.Text.Json.Serialization.JsonPropertyName("accessPointType")]
        public string AccessPointType
        {
            get
            {
                return this.accessPointType;
            }
            init
            {
                this.accessPointType = value;
            }
        }

        [global::System.Text.Json.Serialization.JsonPropertyName("endpointId")]
        public System.Nullable<global::System.Guid> EndpointId
        {
            get
            {
                return this.endpointId;
            }
            init
            {
                this.endpointId = value;
            }
        }

        public void Deconstruct(out System.Nullable<global::System.Guid> Id, out string AccessPointKey, out string Name, out string AccessPointType, out System.Nullable<global::System.Guid> EndpointId)
        {
            Id = this.Id;
            AccessPointKey = this.AccessPointKey;
            Name = this.Name;
            AccessPointType = this.AccessPointType;
            EndpointId = this.EndpointId;
        }
    }

    public sealed record SaveAlarmPanelRequest
    {
        private readonly global::System.Nullable<global::System.Guid> id;
        private readonly global::System.Nullable<global::System.Guid> locationNodeId;
        private readonly global::System.Nullable<global::System.Guid> controllerId;
        private readonly global::System.Nullable<global::System.Guid> integrationEndpointId;
        private readonly string panelKey;
        private readonly string name;
        private readonly string status;

        public SaveAlarmPanelRequest(System.Nullable<global::System.Guid> Id, System.Nullable<global::System.Guid> LocationNodeId, System.Nullable<global::System.Guid> ControllerId, System.Nullable<global::System.Guid> IntegrationEndpointId, string PanelKey, string Name, string Status)
        {
            this.id = Id;
            this.locationNodeId = LocationNodeId;
            this.controllerId = ControllerId;
            this.integrationEndpointId = IntegrationEndpointId;
            this.panelKey = PanelKey;
            this.name = Name;
            this.status = Status;
        }

        [global::System.Text.Json.Serialization.JsonPropertyName("id")]
        public System.Nullable<global::System.Guid> Id
        {
            get
            {
                return this.id;
            }
            init
            {
                this.id = value;
            }
        }

        [global::System.Text.Json.Serialization.JsonPropertyName("locationNodeId")]
        public System.Nullable<global::System.Guid> LocationNodeId
        {
            get
            {
                return this.locationNodeId;
            }
            init
            {
                this.locationNodeId = value;
            }
        }

        [global::System.Text.Json.Serialization.JsonPropertyName("controllerId")]
        public System.Nullable<global::System.Guid> ControllerId
        {
            get
            {
                return this.controllerId;
            }
            init
            {
                this.controllerId = value;
            }
        }

        [global::System.Text.Json.Serialization.JsonPropertyName("integrationEndpointId")]
        public System.Nullable<global::System.Guid> IntegrationEndpointId
        {
            get
            {
                return this.integrationEndpointId;
            }
            init
            {
                this.integrationEndpointId = value;
            }
        }

        [global::System.Text.Json.Serialization.JsonPropertyName("panelKey")]
        public string PanelKey
        {
            get
            {
                return this.panelKey;
            }
            init
            {
                this.panelKey = value;
            }
        }

        [global::System.Text.Json.Serialization.JsonPropertyName("name")]
        public string Name
        {
            get
            {
                return this.name;
            }
            init
            {
                this.name = value;
            }
        }

        [global::System.Text.Json.Serialization.JsonPropertyName("status")]
        public string Status
        {
            get
            {
                return this.status;
            }
            init
            {
                this.status = value;
            }
        }

        public void Deconstruct(out System.Nullable<global::System.Guid> Id, out System.Nullable<global::System.Guid> LocationNodeId, out System.Nullable<global::System.Guid> ControllerId, out System.Nullable<global::System.Guid> IntegrationEndpointId, out string PanelKey, out string Name, out string Status)
        {
            Id = this.Id;
            LocationNodeId = this.LocationNodeId;
            ControllerId = this.ControllerId;
            IntegrationEndpointId = this.IntegrationEndpointId;
            PanelKey = this.PanelKey;
            Name = this.Name;
            Status = this.Status;
        }
    }
}
