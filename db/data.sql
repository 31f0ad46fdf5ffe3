-- A few rows to try the triggers page with; the tests run on them.
INSERT INTO mfexchangemaster VALUES (1, 'BSE StAR MF'), (2, 'NSE MFSS');
INSERT INTO mfamcmaster VALUES ('A01', 'Alpha Mutual Fund'), ('B01', 'Beta Mutual Fund'), ('G01', 'Gamma Mutual Fund');
INSERT INTO mfplanmaster VALUES ('DP', 'Direct Plan'), ('RP', 'Regular Plan');
INSERT INTO mfoptionmaster VALUES ('GR', 'Growth'), ('DV', 'Dividend');
INSERT INTO mfschememaster (nschemecode, sschemename, nexchangecode, samccode, samcschemecode, splancode, soptioncode, stxtypes, nschemestatus, nnfoflag, ntaxsavingflag, nrating, nnav, dnavdate) VALUES
(101, 'Alpha Equity Fund', 1, 'A01', 'AEQ-G', 'DP', 'GR', 'PR', 1, 0, 0, 4, 52.10, '2026-12-11'),
(102, 'Alpha Equity Fund Dividend', 1, 'A01', 'AEQ-D', 'DP', 'DV', 'PR', 1, 0, 0, 4, 18.40, '2026-12-11'),
(103, 'Alpha Tax Saver Fund', 1, 'A01', 'ATS-G', 'RP', 'GR', 'PR', 1, 0, 1, 5, 88.00, '2026-12-11'),
(104, 'Alpha New Horizon Fund', 1, 'A01', 'ANH-G', 'DP', 'GR', 'PR', 1, 1, 0, 3, 10.00, '2026-12-11'),
(105, 'Beta Bond Fund', 1, 'B01', 'BBD-G', 'RP', 'GR', 'PR', 1, 0, 0, 3, 25.75, '2026-12-11'),
(106, 'Beta Liquid Fund', 1, 'B01', 'BLQ-G', 'DP', 'GR', 'PR', 1, 0, 0, 2, 1500.25, '2026-12-11'),
(107, 'Beta Children''s Fund', 1, 'B01', 'BCH-G', 'DP', 'GR', 'PR', 1, 0, 0, 4, 33.30, '2026-12-11'),
(108, 'Beta Closed Fund', 1, 'B01', 'BCL-G', 'DP', 'GR', 'PR', 0, 0, 0, 3, 12.00, '2026-12-11'),
(109, 'Beta Redeem Only Fund', 1, 'B01', 'BRO-G', 'DP', 'GR', 'R', 1, 0, 0, 3, 14.00, '2026-12-11'),
(201, 'Alpha Equity Fund', 2, 'A01', 'AEQ-G', 'RP', 'GR', 'PR', 1, 0, 0, 4, 52.10, '2026-12-11'),
(202, 'Gamma Value Fund', 2, 'G01', 'GVF-G', 'RP', 'GR', 'PR', 1, 0, 0, 3, 41.00, '2026-12-11');
INSERT INTO users VALUES ('C001', 'G1', 'X1', '1,2'), ('C002', 'G1', 'X1', '1'), ('C003', 'G2', 'X2', '2'), ('C004', 'G3', 'X3', '1'), ('ADMIN1', 'G1', 'X1', '1,2');
INSERT INTO mfholdings VALUES
('C001', 101, 'F100', 'D', 100, 4000, 150),
('C001', 102, 'F100', 'D', 50, 1000, 0),
('C001', 103, 'F200', 'P', 20, 2000, -75.5),
('C001', 105, 'F300', 'D', 200, 5000, 0),
('C001', 106, 'F300', 'D', 2, 3200, 12),
('C001', 107, 'F400', 'D', 30, 900, 0),
('C002', 101, 'F500', 'D', 10, 450, 0),
('C003', 202, 'F600', 'D', 40, 1500, 0),
('C004', 105, 'F700', 'D', 10, 250, NULL);
