namespace CydeDor { public partial class OrgUserSettingsUC { } }
