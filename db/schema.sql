-- The MF database the triggers page reads.
CREATE TABLE mfexchangemaster (nexchangecode int PRIMARY KEY, sexchangename text NOT NULL);
CREATE TABLE mfamcmaster (samccode text PRIMARY KEY, samcname text NOT NULL);
CREATE TABLE mfplanmaster (splancode text PRIMARY KEY, splanname text NOT NULL);
CREATE TABLE mfoptionmaster (soptioncode text PRIMARY KEY, soptionname text NOT NULL);
CREATE TABLE mfschememaster (
    nschemecode int PRIMARY KEY,
    sschemename text NOT NULL,
    nexchangecode int NOT NULL REFERENCES mfexchangemaster,
    samccode text NOT NULL REFERENCES mfamcmaster,
    samcschemecode text NOT NULL,
    splancode text NOT NULL REFERENCES mfplanmaster,
    soptioncode text NOT NULL REFERENCES mfoptionmaster,
    ssuboptioncode text NOT NULL DEFAULT 'O',
    stxtypes text NOT NULL DEFAULT 'PR',        -- transaction types open: P purchase, R redeem
    nschemestatus int NOT NULL DEFAULT 1,       -- 1 active
    nnfoflag int NOT NULL DEFAULT 0,
    ntaxsavingflag int NOT NULL DEFAULT 0,
    nrating int NOT NULL,
    nnav numeric NOT NULL,
    dnavdate date NOT NULL
);
CREATE TABLE users (
    suserid text PRIMARY KEY,
    sgroupid text NOT NULL,
    sxplazagroupid text NOT NULL,
    smfexchangeids text NOT NULL              -- exchange codes the user may trade, comma-separated
);
CREATE TABLE mfholdings (
    suserid text NOT NULL REFERENCES users,
    nschemecode int NOT NULL REFERENCES mfschememaster,
    sfoliono text NOT NULL,
    sallocationmode text NOT NULL,             -- D demat, P physical
    nunits numeric NOT NULL,
    ncostvalue numeric NOT NULL,
    nrealizedpl numeric DEFAULT 0,             -- NULL where none is recorded yet
    PRIMARY KEY (suserid, nschemecode, sfoliono)
);
