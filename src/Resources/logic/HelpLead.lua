-- HelpLead: what the lead screen (UILeadItem) reports after a building upgraded at once.
HelpLead = {}

function HelpLead.UpNormalRes()
end
