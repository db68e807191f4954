CREATE TABLE Roles (Id INT PRIMARY KEY, Name NVARCHAR(50) NOT NULL, IsInRole BIT NOT NULL DEFAULT 0);
INSERT INTO Roles (Id, Name) VALUES (1, 'Administrator'), (2, 'Editor'), (3, 'Author'), (4, 'Reader');
